using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games
{
    /// <summary>
    /// The Firing Squad is a Klondike variant that uses four tableau piles.
    /// Deal 1 card to each tableau and the remainder to the stock. A group may be moved only
    /// onto an empty tableau. A card may be removed when the top card of another tableau has
    /// the same suit and a greater rank (A is highest).
    /// </summary>
    [Game("3eae54c1-c79f-4f80-831b-0f9a2831d069", "Firing Squad", 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class FiringSquad : StandardCardGame
    {
        /// <summary>
        /// Constructs the game.
        /// </summary>
        public FiringSquad()
        {
            NamesOfAdditionalPiles.Add("stock");

            MaximumDeals = 1;

            TotalTableaus = 4;
            TotalFoundations = 0;
        }
        /// <summary>
        /// Constructs the presentation.
        /// </summary>
        /// <param name="presentation">A presentation context.</param>
        /// <returns>A layout.</returns>
        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var allTableaus = presentation.CreateRowLayout(HorizontalAlignment.Center);
            presentation.AddTableauPiles(this, allTableaus);

            // Three columns in one row: tableaus, spacer, stock.
            var board = new GridLayout { Columns = 3, Rows = 1, HorizontalContentAlignment = HorizontalAlignment.Stretch, VerticalContentAlignment = VerticalAlignment.Center };
            board.Add(allTableaus);
            board.Add(presentation.CreateMinimalSpacer());
            board.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));

            return board;
        }

        /// <summary>
        /// Gets the percent of the game that is complete.
        /// </summary>
        /// <value>A percentage.</value>
        public override int PercentComplete
        {
            get
            {
                var rankTotalsForSuit = new int[CardFace.SuitsPerDeck]; // all zero by default
                foreach (var card in this.NonEmptyPilesNamed("tableau.*").Select(pile => pile.TopCard))
                {
                    var suitIndex = (int)card.Suit;
                    // Keeps the maximum so that two tableaus showing the same suit count only
                    // once, by the higher card.
                    rankTotalsForSuit[suitIndex] = Math.Max(GetRanking(card.Rank), rankTotalsForSuit[suitIndex]);
                }

                var total = rankTotalsForSuit.Aggregate(0, (sum, value) => sum + value);
                // Each suit scores only the ranking of its highest tableau top card, so 100 needs
                // an ace showing in all four suits; with 4 suits and 13 ranks, an ace of spades
                // alone gives 13 * 100 / 52 = 25.
                return (total * 100) / (CardFace.SuitsPerDeck * CardFace.RanksPerSuit);
            }
        }

        /// <summary>
        /// Gets whether the game is over, ie, can make no further progress.
        /// </summary>
        /// <value><c>true</c> if over, otherwise <c>false</c>.</value>
        /// <remarks>
        /// The game is over if the stock is empty and no move is possible.
        /// </remarks>
        protected override bool IsOver
        { get { return this["stock"].IsEmpty && !IsMovePossible; } }

        /// <summary>
        /// Gets whether the game is complete, ie, has reached the final goal state.
        /// </summary>
        /// <value><c>true</c> if complete, otherwise <c>false</c>.</value>
        /// <remarks>
        /// The game is complete if the stock is empty and all tableaus have one card.
        /// </remarks>
        protected override bool IsComplete
        { get { return this["stock"].IsEmpty && PilesNamed("tableau.*").All(pile => pile.Count == 1); } }

        /// <summary>
        /// Determines whether there is an action relevant to a part of the layout.
        /// </summary>
        /// <param name="location">A location in the game model.</param>
        /// <returns>An action, determined by a few simple rules; otherwise <c>null</c>.</returns>
        protected override IAction QueryActionAt(PartLocation location)
        {
            var card = CardAt(location);
            if (card == null)
                return null;
            else if (location.Matches("stock"))
            {
                // The stock deals out only when no move is possible on the tableaus.
                if (!IsMovePossible)
                    return new DealOutTableauAction(this, location);
            }
            else if (IsHighestRank(card.Rank) == false)
            {
                // Is the top card in any other tableau the same suit and
                // of greater rank?
                var otherTopCards = this.NonEmptyPilesNamed("tableau.*")
                                          .Where(pile => pile.Name != location.Path)
                                          .Select(pile => pile.TopCard);

                // The candidate card itself is left out by pile name, so it is never matched
                // against its own pile.
                if (otherTopCards.Any(c => (c.Suit == card.Suit) &&
                                           (GetRanking(c.Rank) > GetRanking(card.Rank))))
                    return new RemoveCardAction(this, location);
            }

            return null;
        }

        /// <summary>
        /// Augments the playing rules.
        /// </summary>
        /// <param name="playingRules">Playing rules to use.</param>
        protected override void OverridePlayingRules(PlayingRules playingRules)
        { playingRules.At("tableau.*").Permit<MovePileAction>().When(action => action.TargetPile.IsEmpty); }

        /// <summary>
        ///  Prepares the deal script.
        /// </summary>
        /// <param name="script">Deal script to add to.</param>
        protected override void PrepareDealScript(DealScript script)
        {
            // One face-up card to each of the four tableaus, then everything else face down to the
            // stock.
            script.DealCardToEach(NamesOfTableaus);
            script.DealRemainingFaceDownTo("stock");
        }

        /// <summary>
        /// Determines whether a rank is the highest possible.
        /// </summary>
        /// <param name="rank">A rank.</param>
        /// <returns><c>true</c> if highest possible.</returns>
        private static bool IsHighestRank(Rank rank)
        { return rank == Rank.Ace; }

        /// <summary>
        /// Gets a ranking value for a rank.
        /// </summary>
        /// <param name="rank">A rank.</param>
        /// <returns>A value that increases as rank gets higher.</returns>
        private static int GetRanking(Rank rank)
        { return IsHighestRank(rank) ? CardFace.RanksPerSuit : (int)rank - 1; }

        /// <summary>
        /// Gets a value indicating whether a move is possible.
        /// </summary>
        /// <value><c>true</c> if a move is possible, otherwise <c>false</c>.</value>
        private bool IsMovePossible
        {
            get
            {
                foreach (var pile in PilesNamed("tableau.*"))
                {
                    // An empty tableau gives a move when some pile has a group of two or more
                    // cards to move into it; otherwise the scan goes on to later removals.
                    if (pile.IsEmpty && this.NonEmptyPilesNamed("tableau.*").Any(each => each.Count > 1)) // only if a group can be moved
                        return true;
                    else if (QueryActionAt(pile.Top) is RemoveCardAction)
                        return true;
                }
                return false;
            }
        }
    }
}
