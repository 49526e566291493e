/*
 * Top-level view model for one dealt game, owning the game, the canvas of pile and card view
 * models, and the record of play saved by RecordResult. Create builds and deals the game. The
 * constructor hooks game events so the stopwatch follows the state of play, cues and layout
 * refresh after each action, and selection changes are mirrored onto card view models. The game
 * uses this object as its presentation context to build pile visuals. Tools and cards use it as
 * their playing context to run, drag, drop and peek actions, each checked against the game's
 * regulations first.
 */
namespace CardPlay.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Windows;
    using CardPlay.Client.Model;
    using CardPlay.Model;
    using CardPlay.Model.ActionModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Actions;
    using CardPlay.Model.GameModel.Presentation;
    using CardPlay.Model.Layout;
    using CardPlay.Model.Primitives;
    using CardPlay.Presentation;
    using Caliburn.Micro;

    public class GameViewModel : ITreeNode, IServiceProvider, IPresentationContext, IPlayingContext
    {
        public static GameViewModel Create(IGameDescriptor descriptor, IRandomNumberSequence series)
        {
            Guard.Against<ArgumentNullException>(descriptor == null, "descriptor");

            var game = descriptor.CreateInstance();

            game.Deal(series);

            // The deal's seed is kept as the game number in the record of play.
            return new GameViewModel(game, descriptor, series.Seed);
        }

        private readonly Stopwatch      _stopwatch = new Stopwatch();

        private GameViewModel(ICardGame game, IGameDescriptor descriptor, int seed)
        {
            // _canvas must exist before Game is assigned, because the Game setter calls
            // CreateLayout, which clears and refills the canvas.
            _canvas     = new GameCanvas(IoC.Get<IGraphics>());
            // TimeStarted is taken here, after the deal, and RecordResult measures Duration from
            // it.
            _recordOfPlay = new RecordOfPlay
                                {
                                    Id              = Guid.NewGuid(),
                                    GameId          = descriptor.Id,
                                    GameNumber      = seed,                                    
                                    Outcome         = GameOutcome.Abandoned,
                                    TimeStarted     = DateTime.Now
                                };

            Descriptor  = descriptor;
            Game        = game;

            // Additions and removals in the game's selection are mirrored onto the matching card
            // view models' IsSelected.
            Game.Selection.CollectionChanged += OnSelectionChanged;
            Game.StateOfPlayChanged += (sender, args) =>
                                       Stopwatch.IsRunning = args.NewState == StateOfPlay.InProgress;
            // After every executed action the canvas recomputes its cues and then its layout.
            Game.ActionExecuted += (sender, args) =>
                                   {
                                       _canvas.UpdateCues();
                                       _canvas.UpdateLayout();
                                   };
        }

        public IGameDescriptor  Descriptor { get; private set; }

        public string           DisplayName
        {
            get { return Descriptor.DisplayName; }
        }

        public Stopwatch        Stopwatch
        {
            get { return _stopwatch; }
        }

        public ICardGame        Game
        {
            get { return _game; }
            private set
            {
                // The outgoing game's Host is cleared, and the incoming game's Host is set to this
                // before CreateLayout, because building the presentation calls back into this
                // object.
                if (_game != null)
                {
                    _game.Host = null;
                }

                _game = value;

                if (_game != null)
                {
                    _game.Host = this;
                    CreateLayout();
                }
            }
        }

        public object           Piles
        {
            get { return _canvas.Piles; }
        }

        public ITreeNode        ParentNode { get; set; }

        public IEnumerable<ITreeNode> ChildNodes
        {
            get { return _canvas.Piles; }
        }

        /// <summary>
        /// A complete game is recorded as Won and a game over as Lost; any other state is saved as Abandoned. Duration
        /// is wall-clock time since the game started, not the stopwatch time.
        /// </summary>
        public void             RecordResult()
        {
            switch (_game.StateOfPlay)
            {
                case StateOfPlay.GameOver:
                    _recordOfPlay.Outcome = GameOutcome.Lost;
                    break;
                case StateOfPlay.GameComplete:
                    _recordOfPlay.Outcome = GameOutcome.Won;
                    break;
                default:
                    _recordOfPlay.Outcome = GameOutcome.Abandoned;
                    break;
            }

            _recordOfPlay.TotalMoves    = _game.History.TotalChanges;
            _recordOfPlay.Duration      = DateTime.Now - _recordOfPlay.TimeStarted;

            GameRepository.History.AugmentHistory(_recordOfPlay);
        }

        #region IServiceProvider Members

        object IServiceProvider.GetService(Type serviceType)
        {
            // Only IPlayingContext is served, by this object itself; any other service type gets
            // null.
            return serviceType == typeof(IPlayingContext)
                   ? this
                   : null;
        }

        #endregion

        public ICanvas          Canvas
        {
            get { return _canvas; }
        }

        bool IPlayingContext.InvokeActionAt(PartLocation location)
        {
            // The result tells InvokeActionTool whether an action ran and so whether to start
            // tracking, and the auto variant below passes true and ignores the result.
            return Game.ExecuteCommandAt(location, false);
        }

        void IPlayingContext.InvokeAutoActionAt(PartLocation location)
        {
            Game.ExecuteCommandAt(location, true);
        }

        IDraggable IPlayingContext.CreateDragObject(PartLocation partLocation)
        {
            var pickupAction = Game.CreatePickupActionAt(partLocation);
            // Returning null when no pickup exists or the regulations forbid it tells the caller
            // not to start a drag.
            return pickupAction == null || !Game.Regulations.Permit(pickupAction)
                   ? null
                   : _canvas.CreateDragPile(this, pickupAction);
        }

        bool IPlayingContext.HandleDrop(RemovePileAction pickupAction, IEnumerable<PartLocation> candidateLocations)
        {
            // Candidates are tried in the given order and the first permitted move wins, and
            // because the query is lazy, moves are built only until one passes. With candidates A,
            // B and C where B and C are permitted, B is executed and no move is built for C.
            var moveAction = (from location in candidateLocations
                              select Game.CreateMovePileAction(pickupAction, location)
                             )
                             .FirstOrDefault(action => Game.Regulations.Permit(action));

            // With no permitted target the drop is refused and the game is left unchanged.
            if (moveAction == null)
                return false;

            Game.Execute(moveAction);

            return true;
        }

        IDisposable IPlayingContext.CreatePeekObject(PartLocation partLocation)
        {
            var peekAction = Game.CreatePeekAction(partLocation);
            // Null means no peek happens, while a non-null result is disposed by the caller to end
            // the peek.
            if (peekAction == null || !Game.Regulations.Permit(peekAction))
                return null;

            return _canvas.CreatePeekCard(peekAction);
        }

        LayoutMetrics IPresentationContext.Metrics
        {
            get { return _canvas.Metrics; }
        }

        ILayoutSite IPresentationContext.CreatePileVisual(string       name,
                                                          VisualTraits traits)
        {
            // The pile view model is bound to the game pile of the same name and added to the
            // canvas before it is returned as the layout site.
            var visual = new PileViewModel(this, traits, _game.PileAt(new PartLocation(name))) { Name = name };

            _canvas.Add(visual);

            return visual;
        }

        private void            CreateLayout()
        {
            // Old piles are cleared first, because building the presentation calls back into
            // CreatePileVisual to add new ones.
            _canvas.Clear();
            _canvas.Layout = Game.CreatePresentation(presentation: this);
        }

        private void OnSelectionChanged(object                      sender,
                                        NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    SelectCardsAt(e.NewItems.Cast<PartLocation>(), true);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    SelectCardsAt(e.OldItems.Cast<PartLocation>(), false);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // A Reset carries no item list, so every card on the canvas is deselected.
                    foreach (CardViewModel card in _canvas.Cards)
                    {
                        card.IsSelected = false;
                    }
                    break;
            }
        }

        private void                SelectCardsAt(IEnumerable<PartLocation> setOfLocations,
                                                  Boolean                   select)
        {
            // The join matches by PartLocation equality and recomputes each card's location from
            // its pile. Locations with no card on the canvas produce nothing.
            var cards = from location in setOfLocations
                        join card in _canvas.Cards on location equals card.PartLocation
                        select card;

            foreach (var card in cards)
                card.IsSelected = select;
        }

        // *****       Visual Structure        *****

        private readonly RecordOfPlay   _recordOfPlay;
        /// <summary>
        /// Holds the pile and card view models for the current layout and is rebuilt whenever Game
        /// is set.
        /// </summary>
        private readonly GameCanvas     _canvas;

        private ICardGame               _game;
    }
}
