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
    /// Rouge Et Noir is a two-deck Klondike variant. From bottom to top, it builds on tableaus in
    /// alternating-color (red/black) descending-face sequences and onto foundations in same-color
    /// ascending-face sequences. It allows no redeals.
    /// </summary>
    [Game("e9b680f0-8de7-4807-a283-6eed94ba4e0f", "Rouge et Noir", 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.MoreThan10Minutes)]
    public class RougeEtNoir : StandardCardGame
    {
        /// <summary>
        /// Constructs the game.
        /// </summary>
        public RougeEtNoir()
        {
            MaximumDeals = 1;

            // Two decks make 104 cards, which the deal script splits as 1 + 36 + 67.
            TotalDecks = 2;

            TotalTableaus = 10;
            TotalFoundations = 8;

            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
        }

        /// <summary>
        /// Constructs the presentation.
        /// </summary>
        /// <param name="presentation">A presentation context.</param>
        /// <returns>A layout.</returns>
        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var allFoundations = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            var foundationAppearance = StandardStyles.Foundation;
            foundationAppearance.UpdateBaseCues = (pile, cues) => cues.Rank = Rank.Ace;
            // The style object is reused: the first four foundations are added with an ace cue
            // before that cue is changed to king for the last four.
            presentation.AddPiles(allFoundations, NamesOfFoundations.Take(4), foundationAppearance);
            // Afterwards, gives the second set of four foundations a cue that's opposite of the first!
            foundationAppearance.UpdateBaseCues = (pile, cues) => cues.Rank = Rank.King;
            presentation.AddPiles(allFoundations, NamesOfFoundations.Skip(4), foundationAppearance);

            var allTableaus = presentation.CreateRowLayout(HorizontalAlignment.Center);
            var tableauAppearance = StandardStyles.Tableau;
            tableauAppearance.UpdateBaseCues = (pile, cues) => cues.Rank = Rank.King;
            presentation.AddPiles(allTableaus, NamesOfTableaus, tableauAppearance);

            var board = new GridLayout { Columns = 3, Rows = 2, HorizontalContentAlignment = HorizontalAlignment.Stretch, VerticalContentAlignment = VerticalAlignment.Center };
            board.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));
            board.Add(presentation.CreateMinimalSpacer());
            board.Add(allFoundations);
            board.Add(presentation.CreateMinimalSpacer());
            board.Add(presentation.CreateMinimalSpacer());
            board.Add(allTableaus);

            return board;
        }

        /// <summary>
        /// Prepares the deal script.
        /// </summary>
        /// <param name="script">Deal script to add to.</param>
        protected override void PrepareDealScript(DealScript script)
        {
            // Tableau 9 gets its single card first, before the 36-card fan, and tableau 10 starts
            // empty.
            script.DealCardTo("tableau." + 9); // deal first card to tableau 9 (index = 8)

            // Tableau index + 1 gets 7 - index face-down cards and one face-up card, so tableau 1
            // holds 8 cards and tableau 8 holds 1.
            for (int index = 0; index < 8; index++)
                script.Deal(string.Join(string.Empty, Enumerable.Repeat("down;", 7 - index)) + "up")
                      .To("tableau." + (index + 1));
            // 8 + 7 + 6 + 5 + 4 + 3 + 2 + 1 = 36, only 8 of which are face up

            script.DealRemainingFaceDownTo("stock"); // 104 - 1 - 36 = 67 stock
        }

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
            else if ((location.Matches("stock") == false) || (location.Index != this["stock"].TopIndex)) // not top of stock ...
                return base.QueryActionAt(location); // ... use standard behavior
            return new DealOutTableauAction(this, location); // otherwise, the top of the stock deals out to the tableaus
        }

        /// <summary>
        /// Determines whether the game permits removing cards or a pile from the tableau.
        /// </summary>
        /// <param name="action">A remove action.</param>
        /// <returns><c>true</c> if allowed on face-up top card or in build sequence, otherwise <c>false</c>.</returns>
        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        { return action.IsActingOnFaceUpTopCard() || action.IsActingOnFaceUpTopPileInSequence(TableauBuildSequence); }

        /// <summary>
        /// Determines whether the game permits folding a card or sequence onto a foundation.
        /// </summary>
        /// <param name="action">A move action.</param>
        /// <returns><c>true</c> if allowed because the top card's color is ascending in same-color rank, otherwise <c>false</c>.</returns>
        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            // A foundation that already holds 13 cards is full and accepts nothing more.
            if (action.TargetPile.Count == CardFace.RanksPerSuit) // 13 = a completed set per suit
                return false;
            // Foundations 1 to 4 build up one card at a time in the same color; foundations 5 to 8
            // accept only a complete 13-card run moved at once, king at the bottom down to ace,
            // alternating colors.
            if (!action.TargetPile.Location.Matches(StandardPileNames.RangePatternForFoundations(1, 4))) // not standard?
                return (action.PileBeingMoved.Count == CardFace.RanksPerSuit) &&                   // complete set from ...
                       (action.PileBeingMoved.BottomCard.Rank == Rank.King) &&                     // ... king ...
                       action.PileBeingMoved.IsInSequence(CardFaceSequence.AlternatingColorDescendingRank); // ... to ace
            return action.IsMovingSingleCard() && action.IsBuildingSameColorAscendingRank();       // standard build
        }

        /// <summary>
        /// Determines whether the game permits moving a king onto an empty tableau.
        /// </summary>
        /// <param name="action">A move action.</param>
        /// <returns><c>true</c> if the bottom card of the pile being moved is a King, otherwise <c>false</c>.</returns>
        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        { return action.PileBeingMoved.BottomCard.Rank == Rank.King; }

        /// <summary>
        /// Determines whether a pile is in the build sequence.
        /// </summary>
        /// <param name="action">A move action.</param>
        /// <returns><c>true</c> if the target's top card is not an Ace and the build is alternating-color descending-rank, otherwise <c>false</c>.</returns>
        protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        { return (action.TargetPile.TopCard.Rank != Rank.Ace) && action.IsBuildingAlternatingColorDescendingRank(); }

        /// <summary>
        /// Completes any end-of-transaction operation; takes place when all game actions in current transaction are completed.
        /// </summary>
        protected override void OnTransactionEnding()
        { this.FlipFaceDownTopCardsInPilesMatching("tableau.*"); }
    }
}
