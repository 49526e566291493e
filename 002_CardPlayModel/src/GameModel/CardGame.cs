namespace CardPlay.Model.GameModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text.RegularExpressions;

    using CardPlay.Model.ActionModel;
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel.Actions;
    using CardPlay.Model.GameModel.Presentation;
    using CardPlay.Model.Layout;
    using CardPlay.Model.Primitives;

    // Main class for abstraction of a solitaire card game
    public abstract class CardGame : ICardGame
    {
        public const string Stock = "stock";
        public const string Waste = "waste";
        public const string Reserve = "reserve";

        public const string AnyFoundation = "foundation.*";
        public const string AnyReserve = "reserve.*";
        public const string AnyTableau = "tableau.*";

        // State variables
        private readonly List<CardPile> _components;
        private readonly ObservableCollection<PartLocation> _selection;
        private readonly ActionHistory _history;
        private int? _maximumDeals;

        // Attributes
        private int _cardsPerDeal;

        protected CardGame()
        {
            _components = new List<CardPile>();
            _selection = new ObservableCollection<PartLocation>();
            _cardsPerDeal = 3;
            // History reports state changes through NotifyOfStateChange; TransactionEnding lets
            // derived games react through OnTransactionEnding.
            _history = new HistoryOfPlays(this) { HistoryChanged = NotifyOfStateChange };
            _history.TransactionEnding += (sender, e) => OnTransactionEnding();
            NameOfDealTarget = Waste;
        }

        #region ICardGame implementation
        /// <summary>
        /// Empty default handlers let the events be raised without null checks.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public event EventHandler<StateOfPlayChangedEventArgs> StateOfPlayChanged = delegate { };
        public event EventHandler InitialDealCompleted = delegate { };
        public event EventHandler ActionExecuted = delegate { };

        public abstract ILayoutSite CreatePresentation(IPresentationContext presentation);

        public bool IsEnabled { get { return this.IsPlayable(); } }

        public StateOfPlay StateOfPlay
        {
            get
            {
                // Order matters: with no moves the state is NotStarted even if the layout looks
                // complete, an open transaction always reads InProgress, and completion is checked
                // before IsOver, so a finished game never shows GameOver.
                return TotalMoves == 0
                           ? StateOfPlay.NotStarted
                           : _history.InTransaction
                                 ? StateOfPlay.InProgress
                                 : !IsComplete ? (IsOver ? StateOfPlay.GameOver : StateOfPlay.InProgress)
                                       : StateOfPlay.GameComplete;
            }
        }
        #region ICardGame is not specified any further
        public IServiceProvider Host { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// List of the component card-piles
        /// For developer access to game state variables; intended for tests
        /// </summary>
        public IList<CardPile> CardPiles { get { return _components; } }

        /// <summary>
        /// List of the components of the current partial selection of visible portions of card-piles
        /// </summary>
        public ObservableCollection<PartLocation> Selection { get { return _selection; } }

        public IPlayingRules Regulations { get; private set; }

        /// <summary>
        /// Provides access to the history of performed actions for this game
        /// Intended for display support and persistence of game state
        /// </summary>
        public IActionHistory History { get { return _history; } }

        /// <summary>
        /// Name of the pile that receives cards at a Deal where applicable
        /// </summary>
        public string NameOfDealTarget { get; set; }   // Defaults to waste

        /// <summary>
        /// Number of cards dealt per touch of the deck in the Stock
        /// </summary>
        public int CardsPerDeal          // Sets the number of cards dealt from stock to waste
        {
            get { return _cardsPerDeal; }
            // Zero or negative counts are rejected.
            protected set { Guard.Against<ArgumentOutOfRangeException>(value <= 0, "CardsPerDeal"); _cardsPerDeal = value; }
        }

        /// <summary>
        /// Current count of deals of the entire stock since game start/reset/redeal
        /// </summary>
        public int TotalDeals { get; internal set; }

        /// <summary>
        /// Total number of game state transitions since game start/reset/redeal
        /// Resets to zero (0) at game start/reset/redeal
        /// </summary>
        public int TotalMoves { get { return _history.TotalChanges; } }

        /// <summary>
        /// When true Stock is provided for game play; when false, no redeal is possible
        /// </summary>
        public virtual bool IsRedealPossible
        { get { return MaximumDeals == null || TotalDeals < MaximumDeals; } }

        /// <summary>
        /// Percentage (0% - 100%) of cards now in foundations for the current layout
        /// </summary>
        public virtual int PercentComplete
        {
            get
            {
                // Guards the division before Deal sets CardsAtStart. Integer division truncates:
                // 51 of 52 cards gives 5100 / 52 = 98.
                return CardsAtStart == 0
                           ? 0
                           : CardsAt(AnyFoundation).Count() * 100 / CardsAtStart;
            }
        }

        /// <summary>
        /// Get a card-pile by name
        /// </summary>
        /// <param name="pileName">card-pile's name</param>
        /// <returns>card-pile or null</returns>
        public CardPile this[string pileName]
        {
            // Only the first pile with a given name is reachable; an unknown name gives null.
            get { return _components.FirstOrDefault(pile => pile.Name == pileName); }
        }

        public virtual bool IsActionPossibleAt(PartLocation location)
        {
            return IsChangeSelectionAllowedAt(location) || AvailableActionsAt(location).Any();
        }

        /// <summary>
        /// Get the Card at a specified location
        /// </summary>
        /// <param name="location">partLocation</param>
        /// <returns>Card or null</returns>
        public Card CardAt(PartLocation location)
        {
            // A negative index stands for the pile as a whole and never maps to a card; an index
            // past the top also yields null.
            var pile = location.Index < 0
                           ? null
                           : PileAt(location);
            return pile == null || location.Index >= pile.Count ? null : pile.CardAt(location.Index);
        }

        /// <summary>
        /// Get the Pile, if any, containing a part at a specified location
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public CardPile PileAt(PartLocation location)
        {
            return this[location.Path];
        }
        /// <summary>
        /// Find the card-pile before a card-pile, if any, in CardPiles
        /// CardPiles makes no guarantees about ordering of piles per se;
        /// this method helps to provide ordering information necessary
        /// to render possible move actions.
        /// For Freecell, and possibly simpler games, users move piles
        /// to the pile to their right or to another empty pile. Otherwise,
        /// the base game's support is to seek moves left to right.
        /// </summary>
        /// <param name="pile">CardPile</param>
        /// <returns>previous CardPile</returns>
        public CardPile FindPreviousCardPile(CardPile pile)
        {
            var index = CardPiles.IndexOf(pile);
            // Below 1 covers both a pile not in the list (-1) and the first pile (0).
            return index < 1 ? null : _components[index - 1];
        }

        /// <summary>
        /// Enumerate the piles that match the enumerated names
        /// </summary>
        /// <param name="list">enumerated name (must be non-null)</param>
        /// <returns>enumeration of piles</returns>
        public IEnumerable<CardPile> PilesNamed(IEnumerable<string> list)
        {
            // Results follow the order of CardPiles, not of the list; a name listed twice yields
            // its pile twice.
            return from p in _components
                   join name in list on p.Name equals name
                   select p;
        }

        /// <summary>
        /// Enumerate the piles whose name match a pattern
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public IEnumerable<CardPile> PilesNamed(string pattern)
        {
            // Matching is case-insensitive and unanchored, so "tableau.*" matches any name
            // containing "tableau", and "reserve.*" also matches the plain "reserve" pile.
            var expression = new Regex(pattern, RegexOptions.IgnoreCase);
            return _components.Where(pile => expression.IsMatch(pile.Name));
        }

        /// <summary>
        /// Set up a random ordering of the cards, then deal the cards to the target piles
        /// </summary>
        /// <param name="randomSeries">used to shuffle the deck</param>
        public void Deal(IRandomNumberSequence randomSeries)
        {
            // In the base implementation piles are rebuilt empty on every deal and regulations are
            // recreated afterwards, so nothing from a previous game carries over.
            InitializeComponents();

            Regulations = CreateRegulations();

            // CardsAtStart is read before the dealer runs, because the guard below expects the
            // dealer to empty this deck list. Shuffle asks for an index up to n inclusive, and Next
            // takes an exclusive bound.
            var deck = CardsInInitialDeal.ToList().Shuffle(n => randomSeries.Next(n + 1));
            CardsAtStart = deck.Count;
            // Each location from the script is a pile name; a name not among InitialPileNames
            // gives a null pile here and the deal throws.
            var dealer = new Dealer(deck, (card, location) => this[location].AddCardToTop(card));
            dealer.Deal(CreateDealScript());
            // The deal script must place every card; any card left in the deck fails the deal
            // here.
            Guard.Against<InvalidOperationException>(deck.Any(), "deck not fully dealt");
            // The initial deal counts toward MaximumDeals: with MaximumDeals 3, IsRedealPossible
            // stays true at TotalDeals 1 and 2 and turns false at 3.
            TotalDeals = 1;
            InitialDealCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Execute an action to change game state
        /// </summary>
        /// <param name="action"></param>
        public void Execute(IAction action)
        {
            // The preprocessor may replace the action; the replacement is what runs and is
            // recorded.
            if (PreprocessAction != null)
                action = PreprocessAction(action);

            // Each action runs in its own history transaction, closed when the scope is disposed.
            using (var trans = _history.TransactionScope)
                trans.Execute(action);
        }

        /// <summary>
        /// Execute an action to interpret the topmost card at a partLocation,
        /// based on whether the action is automatic or not. Return true if
        /// the action was accepted; false if not.
        /// </summary>
        /// <param name="location">partLocation</param>
        /// <param name="auto">automatic interpretation</param>
        public virtual bool ExecuteCommandAt(PartLocation location, bool auto)
        {
            // Auto looks for a move of the card to another pile; otherwise the click action for
            // the location is used.
            var action = auto ? QueryAutoActionAt(location) : QueryActionAt(location);
            if (action == null)
                return false;
            Execute(action);
            return true;
        }

        /// <summary>
        /// Create a REVERSIBLE action to pick a card up from its pile,
        /// or null if the pile is empty. The action may be reversed by
        /// invoking Do on the Undo stack, or by calling Reverse.
        /// </summary>
        /// <param name="location">PartLocation</param>
        /// <returns>IAction pickup</returns>
        public virtual RemovePileAction CreatePickupActionAt(PartLocation location)
        {
            return CardAt(location) == null ? null : new RemovePileAction(this, location);
        }

        /// <summary>
        /// Create a NON-REVERSIBLE action to peek at a card without
        /// revealing its state to the game
        /// </summary>
        /// <param name="location">PartLocation</param>
        /// <returns>PeekCardAction</returns>
        public PeekCardAction CreatePeekAction(PartLocation location)
        {
            return new PeekCardAction(this, location);
        }

        /// <summary>
        /// Create a REVERSIBLE action to move a formerly picked-up pile
        /// to the top of some pile
        /// </summary>
        /// <param name="moveTo">destination for move</param>
        /// <returns>MovePileAction</returns>
        public MovePileAction CreateMovePileAction(RemovePileAction removeAction, PartLocation moveTo)
        {
            return new MovePileAction(this, removeAction, moveTo);
        }

        internal void NotifyOfPropertyChange(string property)
        { PropertyChanged(this, new PropertyChangedEventArgs(property)); }
        internal void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            // A Convert wrapper around the member access, present when the value is converted to
            // TProperty, is unwrapped; a body that is not a member access fails the cast.
            var memberExpression = property.Body is UnaryExpression
                        ? (MemberExpression)((UnaryExpression)property.Body).Operand
                        : (MemberExpression)property.Body;
            NotifyOfPropertyChange(memberExpression.Member.Name);
        }

        /// <summary>
        /// Maximum number of deals of the entire stock before deals ceases
        /// (Set null for unlimited redeals)
        /// </summary>
        protected int? MaximumDeals
        {
            get { return _maximumDeals; }
            // 0 and 1 behave alike, since the initial deal already sets TotalDeals to 1.
            set { Guard.Against<ArgumentException>(!(value == null || value >= 0), "MaximumDeals"); _maximumDeals = value; }
        }

        /// <summary>
        /// Card count expectation of any game instance at start of play
        /// </summary>
        protected int CardsAtStart { get; private set; }

        /// <summary>
        /// Flatten all cards of all piles whose names match a pattern
        /// </summary>
        /// <param name="pattern">pile name pattern</param>
        /// <returns>IEnumerable Card</returns>
        protected IEnumerable<Card> CardsAt(string pattern)
        {
            return PilesNamed(pattern).SelectMany(pile => pile);
        }

        /// <summary>
        /// Before any deal this compares zero with zero; StateOfPlay reports NotStarted first, so
        /// that never shows as complete.
        /// </summary>
        protected virtual bool IsComplete { get { return CardsAt(AnyFoundation).Count() == CardsAtStart; } }
        protected virtual bool IsOver { get { return false; } }

        protected abstract IEnumerable<string> InitialPileNames { get; }
        protected abstract IDealAction CreateDealScript();
        protected abstract IPlayingRules CreateRegulations();

        /// <summary>
        /// Optional action preprocessor e.g. for debug and test
        /// </summary>
        protected Func<IAction, IAction> PreprocessAction { get; set; }

        protected virtual void InitializeComponents()
        {
            _components.Clear();
            _components.AddRange(InitialPileNames.Select(name => new CardPile(name)));
        }

        protected virtual IEnumerable<Card> CardsInInitialDeal { get { return DeckFactory.CreateStandardDeck(); } }

        protected virtual bool IsChangeSelectionAllowedAt(PartLocation location)
        {
            return false;
        }
        protected virtual IAction QueryActionAt(PartLocation location)
        {
            if (location.Path == Stock)
            {
                // Without a target pile, a click on the stock offers no action.
                var target = this[NameOfDealTarget];
                if (target!=null)
                {
                    // A click on a stock card deals to the target; a click on the stock itself
                    // (negative index) with a non-empty target returns the target to the stock.
                    if (location.Index >= 0)
                    {
                        var action = new DealAction(this, location, target.Location );
                        if (Regulations.Permit(action))
                            return action;
                    }
                    else if (!target.IsEmpty)
                    {
                        // The reset starts at the target's bottom card, index 0, so the whole pile
                        // goes back.
                        var action = new ResetStockAction(this, new PartLocation(NameOfDealTarget, 0), location);
                        if (Regulations.Permit(action))
                            return action;
                    }
                }
            }
            else if (CardAt(location)!=null)
            {
                {
                    // Flipping is tried before removal, so a card the rules allow to flip is
                    // flipped rather than taken.
                    var action = new FlipCardAction(this, location);
                    if (Regulations.Permit(action))
                        return action;
                }
                {
                    var action = new RemoveCardAction(this, location);
                    if (Regulations.Permit(action))
                        return action;
                }
            }
            return null;
        }
        protected virtual IAction QueryAutoActionAt(PartLocation location)
        {
            var sourcePile = this[location.Path];
            // Only face-up cards are moved automatically.
            if (sourcePile != null && !sourcePile.IsEmpty && CardAt(location)?.IsFaceUp == true)
            {
                var pickupAction = CreatePickupActionAt(location);
                // The first permitted drop onto another pile's Top, in CardPiles order, wins; null
                // when no pile permits it.
                if (Regulations.Permit(pickupAction))
                    return CardPiles
                        .Where(pile => pile != sourcePile)
                        .Select(pile => new MovePileAction(this, pickupAction, pile.Top))
                        .FirstOrDefault(moveAction => Regulations.Permit(moveAction));
            }
            return null;
        }
        protected virtual IEnumerable<IAction> AvailableActionsAt(PartLocation partLocation)
        {
            // Yielded lazily: a permitted pickup first, then whatever QueryActionAt offers;
            // IsActionPossibleAt stops at the first one.
            var action = CreatePickupActionAt(partLocation);
            if (action != null && Regulations.Permit(action))
                yield return action;

            var queriedAction = QueryActionAt(partLocation);
            if (queriedAction != null)
                yield return queriedAction;
        }

        protected virtual void OnTransactionEnding() { }

        protected EmptyPileCue GetRedealBaseStyle()
        {
            return IsRedealPossible ? EmptyPileCue.Redeal : EmptyPileCue.NoRedeal;
        }

        protected internal VisualTraits CreateStockStyle(LayoutMetrics metrics)
        {
            var style = StandardStyles.Stock;
            // The stock's minimum size leaves room around one card: an 80 x 112 card gives 100 x
            // 126.
            style.MinimumSize = new Size(metrics.CardSize.Width * 5 / 4, metrics.CardSize.Height * 9 / 8);
            // Passed as a delegate so the cue follows the current redeal state, not the state when
            // the style was built.
            style.EmptyCue = GetRedealBaseStyle;
            return style;
        }

        // History calls this at end of each group
        private void NotifyOfStateChange(StateOfPlay oldState)
        {
            // Raised for every finished group, whether or not the state of play changed.
            ActionExecuted(this, EventArgs.Empty);
            NotifyOfPropertyChange(() => TotalMoves);
            NotifyOfPropertyChange(() => PercentComplete);
            // StateOfPlay is recomputed here after the change, so the state-dependent properties
            // are announced only when it differs from oldState.
            if (oldState != StateOfPlay)
            {
                StateOfPlayChanged(this, new StateOfPlayChangedEventArgs(oldState, StateOfPlay));
                NotifyOfPropertyChange(() => IsComplete);
                NotifyOfPropertyChange(() => IsOver);
                NotifyOfPropertyChange(() => StateOfPlay);
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }
    }
}
