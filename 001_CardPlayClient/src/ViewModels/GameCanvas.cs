/*
 * Holds a game's pile view models in a collection whose order is drawing order, and lays out the
 * game's layout site within a viewport. Hit testing walks that collection backwards, so later
 * piles win. To drag or peek, a nested class splits cards off their pile into a new pile appended
 * at the end, so it draws on top. On drop, it offers the piles it overlaps to the game. Disposing
 * it removes the new pile and, unless the game took the cards, puts them back.
 */
namespace CardPlay.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Caliburn.Micro;
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Actions;
    using CardPlay.Model.GameModel.Presentation;
    using CardPlay.Model.Layout;
    using CardPlay.Model.Primitives;
    using CardPlay.Presentation;

    /// <summary>
    /// The table that a game is laid out on: its pile visuals, in drawing order, the game's layout,
    /// the metrics derived from the card size, and the images to draw with. The least spacings stay
    /// within the 10 that a side-by-side layout allows before its maximum is raised.
    /// </summary>
    public class GameCanvas : PropertyChangedBase, ICanvas, ILayoutContext
    {
        private readonly IGraphics _graphics;
        private readonly ObservableCollection<PileViewModel> _piles = new ObservableCollection<PileViewModel>();
        private ILayoutSite _layout;
        private Size _viewportSize;
        private Size _size;

        public GameCanvas(IGraphics graphics)
        {
            _graphics = graphics;
            var cardSize = graphics.CardSize;
            // Every spacing scales with the card image. For an 80 by 120 card: face-up offset 20
            // by 30, face-down offset 8 by 12, spacing across 8 to 40, spacing down 8 to 30. Note
            // that the least spacing down is taken from the width.
            Metrics = new LayoutMetrics
            {
                CardSize = cardSize,
                StackingOffsetOnFaceUpCard = new Size(cardSize.Width / 4, cardSize.Height / 4),
                StackingOffsetOnFaceDownCard = new Size(cardSize.Width / 10, cardSize.Height / 10),
                MaxStackingSize = new Size(cardSize.Width / 4, cardSize.Height / 4),
                MinSpacingAcross = cardSize.Width / 10,
                MaxSpacingAcross = cardSize.Width / 2,
                MinSpacingDown = cardSize.Width / 10,
                MaxSpacingDown = cardSize.Height / 4
            };
            // A starting viewport twelve cards wide and six high is used until the view sets the
            // real one.
            _viewportSize = new Size(cardSize.Width * 12, cardSize.Height * 6);
        }

        public LayoutMetrics Metrics { get; private set; }

        public ObservableCollection<PileViewModel> Piles
        {
            get { return _piles; }
        }

        public IEnumerable<CardViewModel> Cards
        {
            get { return _piles.SelectMany(pile => pile.Cards); }
        }

        public ILayoutSite Layout
        {
            get { return _layout; }
            // Setting a layout refreshes the piles' cues and then measures and arranges at once;
            // it raises no change notification of its own.
            set
            {
                _layout = value;
                UpdateCues();
                UpdateLayout();
            }
        }

        /// <summary>The space the view shows; the layout is fitted to it.</summary>
        public Size ViewportSize
        {
            get { return _viewportSize; }
            set
            {
                _viewportSize = value;
                UpdateLayout();
            }
        }

        /// <summary>The space the layout takes: the viewport, or more where the layout needs it.</summary>
        public Size Size
        {
            get { return _size; }
            set
            {
                _size = value;
                NotifyOfPropertyChange(() => Size);
            }
        }

        public Rectangle TightestBounds
        {
            // DefaultIfEmpty makes an empty canvas yield a default rectangle instead of Aggregate
            // throwing.
            get { return _piles.Select(pile => pile.TightestBounds).DefaultIfEmpty().Aggregate(Rectangle.Union); }
        }

        public void Clear()
        {
            _piles.Clear();
        }

        public void Add(PileViewModel pile)
        {
            _piles.Add(pile);
        }

        public void UpdateCues()
        {
            foreach (var pile in _piles)
                pile.UpdateCues();
        }

        public void UpdateLayout()
        {
            // Until a layout is set, neither Size nor the piles change.
            if (_layout == null)
                return;
            // Measure must come first, because MeasuredSize is read from it; arranging then uses
            // the final Size, anchored at the origin.
            _layout.Measure(this, ViewportSize);
            Size = _layout.MeasuredSize.BeyondLowerLimit(ViewportSize);
            _layout.Arrange(this, new Rectangle(Point.Empty, Size));
        }

        /// <summary>The top-most card, or else pile, under the point; an empty location when there is none.</summary>
        public PartLocation HitTest(int x, int y)
        {
            // Searching from the last pile finds whatever is drawn on top, such as lifted cards.
            // The 1 by 1 rectangle stands for the point.
            return _piles.Reverse()
                         .Select(pile => pile.HitTest(new Rectangle(x, y, 1, 1)))
                         .FirstOrDefault(location => !location.IsUndefined);
        }

        public object ImageForCard(Card card)
        {
            return _graphics.ImageForCard(card);
        }

        public object ImageForEmptyCue(EmptyPileCue emptyCue)
        {
            return _graphics.ImageForEmptyCue(emptyCue);
        }

        /// <summary>Lifts the picked-up cards into a pile of their own that follows the pointer.</summary>
        public IDraggable CreateDragPile(IPlayingContext context, RemovePileAction pickupAction)
        {
            // The drop callback carries the playing context into Drop, because IDraggable.OnDrop
            // takes no arguments.
            return new LiftedCards(this, pickupAction, drag => drag.Drop(context));
        }

        /// <summary>Shows the peeked card on top of the cards that cover it until disposed.</summary>
        public IDisposable CreatePeekCard(PeekCardAction peekAction)
        {
            // A peek is a one-card lift with no drop callback. Its OnDrop does nothing and _moved
            // stays false, so Dispose always restores the card.
            return new LiftedCards(this, new RemovePileAction(peekAction.CardGame, peekAction.Location, 1), null);
        }

        private class LiftedCards : IDraggable
        {
            private readonly GameCanvas _canvas;
            private readonly RemovePileAction _action;
            private readonly Action<LiftedCards> _onDrop;
            private readonly PileViewModel _source;
            private readonly PileViewModel _lifted;
            private bool _moved;

            public LiftedCards(GameCanvas canvas, RemovePileAction action, Action<LiftedCards> onDrop)
            {
                _canvas = canvas;
                _action = action;
                _onDrop = onDrop;
                // First throws when no pile view model holds the action's source pile.
                _source = canvas._piles.First(pile => pile.Pile == action.SourcePile);
                _lifted = _source.SplitFor(action);
                // Appending puts the lifted pile last: it is drawn above all others and is
                // hit-tested first.
                canvas._piles.Add(_lifted);
            }

            public void OnDrag(Size offset)
            {
                _lifted.Offset(offset);
            }

            public void OnDrop()
            {
                if (_onDrop != null)
                    _onDrop(this);
            }

            /// <summary>Offers the piles under the lifted cards to the game, the most covered first.</summary>
            public void Drop(IPlayingContext context)
            {
                var bounds = _lifted.TightestBounds;
                // Only piles the lifted cards touch are offered. The lifted and source piles and
                // elevated piles are excluded, and the rest are sorted by overlap area, largest
                // first. The game receives each pile's top location.
                var candidates = _canvas._piles
                    .Where(pile => pile != _lifted && pile != _source && !pile.IsElevated && pile.TightestBounds.IntersectsWith(bounds))
                    .OrderByDescending(pile => Overlap(pile.TightestBounds, bounds))
                    .Select(pile => pile.Pile.Top)
                    .ToList();
                // The game's answer is kept so that Dispose knows whether the cards must go back
                // to their source.
                _moved = context.HandleDrop(_action, candidates);
            }

            public void Dispose()
            {
                // Dispose is meant to follow Drop. If it comes without one, _moved is false and
                // the cards are restored.
                _canvas._piles.Remove(_lifted);
                if (!_moved)
                    _source.RestoreLiftedCards(_action);
            }

            private static int Overlap(Rectangle a, Rectangle b)
            {
                // For a at (0,0,10,10) and b at (5,5,10,10), the width is 10−5=5 and the height 5,
                // giving 25. Only intersecting piles reach here, so the area is positive.
                var width = Math.Min(a.Right, b.Right) - Math.Max(a.X, b.X);
                var height = Math.Min(a.Bottom, b.Bottom) - Math.Max(a.Y, b.Y);
                return width * height;
            }
        }
    }
}
