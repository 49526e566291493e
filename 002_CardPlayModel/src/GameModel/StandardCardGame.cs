/*
 * Abstract base for games laid out as foundations, tableaus, stock and waste. The constructor sets
 * defaults: one deck, one foundation per suit, four tableaus, an Ace base rank, same-suit
 * ascending foundations and same-suit descending tableaus. The overridden members derive the pile
 * names, the dealt cards, the deal script and the playing rules from these settings. Subclasses
 * must supply PrepareDealScript. They may change the settings and adjust rules through
 * OverridePlayingRules and the virtual Allowed… predicates.
 */
namespace CardPlay.Model.GameModel
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel;
    using Actions;

    public abstract class StandardCardGame : CardGame
    {
        #region Constants

        /// <summary>
        /// These names use the "prefix.n" form that StandardPileNames generates, so Foundation1
        /// equals the first entry of StandardPileNames.Foundations.
        /// </summary>
        public const string Foundation1 = "foundation.1";
        public const string Foundation2 = "foundation.2";
        public const string Foundation3 = "foundation.3";
        public const string Foundation4 = "foundation.4";
        public const string Foundation5 = "foundation.5";
        public const string Foundation6 = "foundation.6";
        public const string Foundation7 = "foundation.7";
        public const string Foundation8 = "foundation.8";
        public const string Tableau1 = "tableau.1";
        public const string Tableau2 = "tableau.2";
        public const string Tableau3 = "tableau.3";
        public const string Tableau4 = "tableau.4";
        public const string Tableau5 = "tableau.5";
        public const string Tableau6 = "tableau.6";
        public const string Tableau7 = "tableau.7";
        public const string Tableau8 = "tableau.8";

        #endregion Constants

        #region Instance Data

        /// <summary>
        /// Backs NamesOfAdditionalPiles, which hands subclasses the list itself so they can add or
        /// remove names.
        /// </summary>
        private readonly List<string> _namesOfAdditionalPiles;

        #endregion Instance Data

        #region Initialization

        protected StandardCardGame()
        {
            _namesOfAdditionalPiles = new List<string>();

            // Stock and waste are included by default. A subclass without them must remove them
            // from this list.
            NamesOfAdditionalPiles.AddRange(new[] { StandardPileNames.Stock, StandardPileNames.Waste });
            TotalDecks = 1;
            // One foundation per suit in a single deck.
            TotalFoundations = CardFace.SuitsPerDeck;
            TotalTableaus = 4;
            FoundationBaseRank = Rank.Ace;
            FoundationBuildSequence = CardFaceSequence.SameSuitAscendingRank;
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;

            // After the initial deal, if any foundation already holds cards, the base rank becomes
            // the bottom card of the first such foundation. For example, a deal that seeds a
            // foundation with a Seven makes Seven the base rank. This replaces the Ace default for
            // the foundation and tableau checks below.
            InitialDealCompleted += (s, e) =>
                                        {
                                            var pile = this.NonEmptyPilesNamed(AnyFoundation).FirstOrDefault();
                                            if (pile != null)
                                            {
                                                FoundationBaseRank = pile.BottomCard.Rank;
                                            }
                                        };
        }

        #endregion Initialization

        #region Game Setup

        protected List<string> NamesOfAdditionalPiles
        {
            get { return _namesOfAdditionalPiles; }
        }

        protected int TotalDecks { get; set; }

        protected int TotalTableaus { get; set; }

        protected int TotalFoundations { get; set; }

        protected Rank FoundationBaseRank { get; set; }

        /// <summary>
        /// Takes the first TotalFoundations entries of the 128 generated names; for example, 4
        /// gives foundation.1 to foundation.4.
        /// </summary>
        protected IEnumerable<string> NamesOfFoundations
        {
            get { return StandardPileNames.Foundations.Take(TotalFoundations); }
        }

        protected IEnumerable<string> NamesOfTableaus
        {
            get { return StandardPileNames.Tableaus.Take(TotalTableaus); }
        }

        protected CardFaceSequenceSpecification FoundationBuildSequence { get; set; }

        protected CardFaceSequenceSpecification TableauBuildSequence { get; set; }

        /// <summary>
        /// Pile order is foundations, then tableaus, then additional piles such as stock and waste.
        /// </summary>
        protected override IEnumerable<string> InitialPileNames
        {
            get { return NamesOfFoundations.Concat(NamesOfTableaus).Concat(NamesOfAdditionalPiles); }
        }

        protected override IEnumerable<Card> CardsInInitialDeal
        {
            // TotalDecks identical decks are combined into one set of cards.
            get { return DeckFactory.CombineIdenticalDecks(TotalDecks); }
        }

        #region Virtual Protected Members

        /// <summary>
        /// The subclass fills the script in PrepareDealScript, and the compiled result becomes the
        /// deal action.
        /// </summary>
        protected override IDealAction CreateDealScript()
        {
            var script = new DealScript();
            PrepareDealScript(script);

            return script.Compile();
        }

        /// <summary>
        /// Rules are registered per pile group. OverridePlayingRules is called after all defaults
        /// are in place, so a subclass sees and can change the finished set.
        /// </summary>
        protected override IPlayingRules CreateRegulations()
        {
            var regs = new PlayingRules();
            regs.At(AnyFoundation).Permit<MovePileAction>().When(AllowedToBuildFoundation);
            regs.At(AnyReserve).Permit<FlipCardAction>().When(Action.IsActingOnFaceDownTopCard);
            // On a tableau, a move is judged by one of two hooks: the empty-tableau hook if the
            // target pile is empty, otherwise the non-empty-tableau hook.
            regs.At(AnyTableau)
                .ConditionallyPermit<FlipCardAction>(Action.IsActingOnFaceDownTopCard)
                .ConditionallyPermit<RemovePileAction>(AllowedToPickupAtTableau)
                .ConditionallyPermit<MovePileAction>(action => action.TargetPile.IsEmpty ? AllowedToBuildEmptyTableau(action) : AllowedToBuildNonEmptyTableau(action));
            // On the waste, the face-up top card may be picked up. The stock may be reset only
            // when a redeal is possible, the acting pile has cards and the target pile is empty.
            regs.At(Waste).
                ConditionallyPermit<RemovePileAction>(Action.IsActingOnFaceUpTopCard).
                ConditionallyPermit<ResetStockAction>(action => action.CardGame.IsRedealPossible && Action.IsActingOnNonEmptyPile(action) && action.TargetPile.IsEmpty);
            regs.At(Stock).Permit<DealAction>().When(Action.IsActingOnFaceDownTopCard);
            // This rule is registered without At. By default AllowedToPickupAtNonTableau returns
            // false.
            regs.Permit<RemovePileAction>().When(AllowedToPickupAtNonTableau);
            // A face-up card that is not on top may be peeked at.
            regs.Permit<PeekCardAction>().When(action => Action.IsActingOnFaceUpCard(action) && !Action.IsActingOnTopCard(action));

            OverridePlayingRules(regs);
            return regs;
        }

        protected virtual void OverridePlayingRules(PlayingRules playingRules)
        {
        }

        protected virtual bool AllowedToPickupAtNonTableau(RemovePileAction action)
        {
            return false;
        }

        protected virtual bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // The player may pick up either a face-up top card or the whole pile.
            return Action.IsActingOnFaceUpTopCard(action) || Action.IsActingOnEntirePile(action);
        }

        protected virtual bool AllowedToBuildFoundation(MovePileAction action)
        {
            return Action.IsBuildingFoundation(action, FoundationBuildSequence, FoundationBaseRank);
        }

        protected virtual bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // Any pile whose bottom card is not the base rank may start an empty tableau. With the
            // Ace default, an Ace can't be placed on an empty tableau.
            return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
        }

        protected virtual bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        {
            // Same base-rank exclusion as for empty tableaus, and the pile must also continue
            // TableauBuildSequence.
            return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank && Action.IsBuilding(action, TableauBuildSequence);
        }

        #endregion Virtual Protected Members

        /// <summary>
        /// Called by CreateDealScript to fill the script before it is compiled.
        /// </summary>
        protected abstract void PrepareDealScript(DealScript script);

        #endregion Game Setup
    }
}
