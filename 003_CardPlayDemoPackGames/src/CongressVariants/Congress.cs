/*
 * Two-deck game with eight tableaus and eight foundations, fed from a stock and a waste. Its
 * presentation puts the stock and waste beside the foundation row and the tableau row in a
 * three-by-two grid. Tableau moves go through overridable hooks: pickups use
 * IsTableauPickupAllowed, builds reject foundation base cards and Kings through IsValidBuildCard,
 * and an empty tableau takes a card only from the waste. At the end of each transaction, empty
 * tableaus are refilled from the stock.
 */
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.CongressVariants
{
    /// <summary>
    /// German solitaire, also known as Congress.
    /// </summary>
    /// <remarks>
    /// <para>Congress goes by the alternate name German solitaire, or simply 'solitaire'. There is a Congress with three decks, which is not this, and a Diplomat
    /// variation that is an easier win.</para>
    /// </remarks>
    [Game("0a623d65-dd70-4daf-b6cd-2f4853375893", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Congress : StandardCardGame
    {
        public const string FamilyName = "Congress";

        public Congress()
            : base()
        {
            NamesOfAdditionalPiles.AddRange(new string[] { "stock", "waste" });
            CardsPerDeal = 1;
            TotalDecks = 2;
            TotalTableaus = 8;
            TotalFoundations = 8;
            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;

            DefaultTableauStyle = StandardStyles.Tableau;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            SideBySideLayout foundationsLayout = presentation.CreateRowLayout(HorizontalAlignment.Center);
            // All foundations share one style built from FoundationBaseRank and TotalDecks. The
            // tableau row uses DefaultTableauStyle, so a subclass that changes it in its
            // constructor restyles every tableau.
            presentation.AddPiles(foundationsLayout, NamesOfFoundations,
                presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks));
            SideBySideLayout tableauLayout = presentation.CreateRowLayout(HorizontalAlignment.Center);
            presentation.AddPiles(tableauLayout, PilesNamed("tableau.*").Select(pile => pile.Name), DefaultTableauStyle);

            GridLayout presentationLayout = new GridLayout()
            {
                Columns = 3, Rows = 2,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            // The six additions fill the three columns by two rows; changing their order moves
            // piles into other cells.
            presentationLayout.Add(presentation.CreatePileVisual("stock",
                presentation.StyleForStock(this)));
            presentationLayout.Add(presentation.CreateMinimalSpacer());
            presentationLayout.Add(foundationsLayout);
            presentationLayout.Add(presentation.CreatePileVisual("waste",
                presentation.StyleForWaste()));
            presentationLayout.Add(presentation.CreateMinimalSpacer());
            presentationLayout.Add(tableauLayout);

            return presentationLayout;
        }

        /// <summary>
        /// Can be overridden in subclasses.
        /// </summary>
        protected VisualTraits DefaultTableauStyle { get; set; }

        protected override void PrepareDealScript(DealScript script)
        {
            // Only one card goes to each tableau, and everything else starts face down in the
            // stock.
            script.DealCardToEach(NamesOfTableaus);
            script.DealRemainingFaceDownTo("stock");
        }

        /// <summary>
        /// Hook for subclasses; by default a pickup is allowed only on a face-up top card.
        /// </summary>
        protected virtual bool IsTableauPickupAllowed(RemovePileAction action)
        {
            return action.IsActingOnFaceUpTopCard();
        }

        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            return IsTableauPickupAllowed(action);
        }

        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            return action.IsBuildingTwoDeckFoundationWithIdenticalBase();
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // Kings and base-rank cards never start an empty tableau; any other card may, but only
            // when it comes from the waste.
            if (IsValidBuildCard(action.PileBeingMoved.BottomCard))
                return action.FromLocation.Matches("waste");
            else
                return false;
        }

        protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        {
            // The card that lands on the target is the moved pile's bottom card; it must pass
            // IsValidBuildCard before the base sequence check runs.
            return IsValidBuildCard(action.PileBeingMoved.BottomCard)
                && base.AllowedToBuildNonEmptyTableau(action);
        }

        /// <summary>
        /// Override fills empty tableau piles from the stock.
        /// </summary>
        protected override void OnTransactionEnding()
        {
            // Empty tableaus get a stock card after every transaction; Alhambra and Diplomat
            // replace this behaviour.
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }

        /// <summary>
        /// Avoids base cards for foundations and Kings from being placed.
        /// </summary>
        protected bool IsValidBuildCard(CardFace face)
        {
            // For example, if FoundationBaseRank were Ace, both Aces and Kings would be refused
            // here.
            return (face.Rank != FoundationBaseRank) && (face.Rank != Rank.King);
        }
    }

}
