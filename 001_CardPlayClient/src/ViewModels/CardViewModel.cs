/*
 * View model for one card on the canvas, a leaf node whose parent is a pile view model. It relays
 * the card's Flipped event as change notices for Card and Visual. It keeps display state for
 * location, selection, hidden and hot, and raises a notice only when a value really changes. Size,
 * image and the hot-state check come from the IPlayingContext reached through the node. Its part
 * location is asked of the parent pile on every read, so the parent must be a PileViewModel.
 */
namespace CardPlay.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using CardPlay.Client.Model;
    using CardPlay.Model;
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.Primitives;
    using Caliburn.Micro;

    public class CardViewModel : PropertyChangedBase, ITreeNode, IHaveHotState
    {
        public CardViewModel(ITreeNode parent, Card card)
        {
            Guard.Against<ArgumentNullException>(parent == null, "parent");
            Guard.Against<ArgumentNullException>(card == null, "card");

            // _card must be set before ParentNode, because the ParentNode setter subscribes to
            // Card.Flipped.
            _card       = card;
            ParentNode  = parent;
        }

        private void OnCardFlipped(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(() => Card);
            NotifyOfPropertyChange(() => Visual);
        }

        public ITreeNode ParentNode
        {
            get { return _parentNode; }
            set
            {
                // The handler is removed under the old parent and added under the new one, so it
                // stays attached exactly once while a parent is set and is detached when the
                // parent becomes null.
                if (ParentNode != null)
                    Card.Flipped -= OnCardFlipped;

                _parentNode = value;

                if (ParentNode != null)
                    Card.Flipped += OnCardFlipped;
            }
        }

        public IEnumerable<ITreeNode> ChildNodes
        {
            get
            {
                return Enumerable.Empty<ITreeNode>();
            }
        }

        public Card Card
        {
            get { return _card; }
        }

        public bool InHotState
        {
            get { return _inHotState; }
            set
            {
                // Turning hot on is refused unless the game permits an action at this card's
                // location, while turning it off needs no check. An unchanged value returns early,
                // so no notice is raised.
                if (InHotState == value || value && !PlayingContext.Game.IsActionPossibleAt(PartLocation))
                    return;

                _inHotState = value;

                NotifyOfPropertyChange(() => InHotState);
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value == IsSelected)
                    return;

                _isSelected = value;

                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        public bool Hidden
        {
            get { return _hidden; }
            set
            {
                if (value == Hidden)
                    return;

                _hidden = value;

                NotifyOfPropertyChange(() => Hidden);
            }
        }

        public PartLocation PartLocation
        {
            // The value is recomputed from the parent pile on each read, and it throws
            // InvalidCastException if the parent is not a PileViewModel.
            get { return ((PileViewModel)ParentNode).Pile.LocationOf(Card); }
        }

        public Point Location
        {
            get { return _location; }
            set
            {
                if (_location == value)
                    return;

                _location = value;

                NotifyOfPropertyChange(() => Location);
            }
        }

        public Size Size
        {
            // Every card takes its size from the shared canvas metrics, and Bounds combines this
            // with Location.
            get { return PlayingContext.Canvas.Metrics.CardSize; }
        }

        public Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
        }

        public object Visual
        {
            get { return PlayingContext.Canvas.ImageForCard(_card); }
        }

        private IPlayingContext PlayingContext
        {
            // The context is looked up on each access and is not cached.
            get { return this.GetService<IPlayingContext>(); }
        }

        public bool HitTest(Rectangle bounds)
        {
            // Any overlap counts as a hit, not only full containment.
            return Bounds.IntersectsWith(bounds);
        }

        private readonly Card           _card;

        private ITreeNode               _parentNode;
        private Point                   _location;
        private bool                    _inHotState;
        private bool                    _hidden;
        private bool                    _isSelected;
    }
}
