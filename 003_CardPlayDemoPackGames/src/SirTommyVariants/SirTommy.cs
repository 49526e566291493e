/*
 * Sets up a game where the whole deck is dealt face up to the stock and its top card is played to
 * one of four foundations or four holding tableaus. Tableaus accept any card from the stock in any
 * order, except a card of the foundation base rank, and no card moves from one tableau to another.
 * Only the face-up top card of a tableau or of the stock may be picked up. The layout puts the
 * stock at the left beside a column holding the foundation row above the tableau row.
 */
namespace CardPlay.DemoPack.Games.SirTommyVariants
{
    using Model.CardModel;
    using Model.GameModel;
    using Model.GameModel.Actions;
    using Model.GameModel.Presentation;
    using Model.Layout;

    [Game("e267287b-eecc-4073-a52a-7f5746d2468c", SirTommy.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class SirTommy : StandardCardGame
    {
        public const string FamilyName = "Sir Tommy";

        public SirTommy()
        {
            MaximumDeals = 1;
            NamesOfAdditionalPiles.Add("stock");
            TotalFoundations = 4;
            TotalTableaus = 4;
            TableauBuildSequence = CardFaceSequence.AnySuitAnyRank;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var board = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            board.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));
            var pileColumn = presentation.CreateColumnLayout(VerticalAlignment.Stretch);
            board.Add(pileColumn);
            var foundationRow = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            pileColumn.Add(foundationRow);
            foundationRow.HorizontalContentAlignment = HorizontalAlignment.Center;
            presentation.AddFoundationPiles(this, foundationRow, FoundationBaseRank);
            var tableauRow = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            pileColumn.Add(tableauRow);
            presentation.AddTableauPiles(this, tableauRow);
            return board;
        }

        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            return action.IsActingOnFaceUpTopCard();
        }

        /// <summary>
        /// The top card of the stock is played from there to a tableau or a foundation.
        /// </summary>
        protected override bool AllowedToPickupAtNonTableau(RemovePileAction action)
        {
            return action.Location.Matches("stock") && action.IsActingOnFaceUpTopCard();
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // A card of the foundation base rank is kept off the tableaus, so it can only go to a
            // foundation.
            return action.SourcePile.Location.Matches("stock") && action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
        }

        protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        {
            // The base test still applies; on top of it, foundation base rank cards and cards
            // coming from another tableau are refused.
            return base.AllowedToBuildNonEmptyTableau(action)
                   && action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank
                   && !action.SourcePile.Location.Matches("tableau.*");
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.DealRemainingFaceUpTo("stock");
        }
    }
}
