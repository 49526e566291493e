/*
 * Plays a pairing game on nine single-card tableaus in a three-by-three grid, beside a stock and
 * waste stacked vertically. The deal puts one face-up card on each tableau and the rest face down
 * in the stock. Pairs are removed through the base class rules; after each transaction empty
 * tableaus are refilled from the stock, and the stock gives no action while a pair shows on the
 * tableaus. The game is over once the waste holds cards and no two tops among the tableaus and
 * waste match.
 */
namespace CardPlay.DemoPack.Games.PairingVariants
{
    using Model.ActionModel;
    using Model.CardModel;
    using Model.GameModel;
    using Model.GameModel.Actions;
    using Model.GameModel.Presentation;
    using Model.Layout;
    using Model.Primitives;

    [Game("13cb68b9-bea8-4f59-951b-ea94909113ce", PairingStyleGame.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Pairs : PairingStyleGame
    {
        public Pairs()
        {
            NamesOfAdditionalPiles.AddRange(new[] { "stock", "waste" });
            TotalTableaus = 9;
        }

        protected override bool IsOver
        {
            get
            {
                // The check waits until the waste has cards, then looks for any rank shared by the
                // tops of the non-empty tableaus and the waste.
                return !this["waste"].IsEmpty && !PairingStyleGame.SetHasPair(this.NonEmptyPilesNamed("tableau.*|waste"));
            }
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var theEntireDisplay = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            var stockAndWasteRow = presentation.CreateStockWasteLayout(this);
            theEntireDisplay.Add(stockAndWasteRow);
            stockAndWasteRow.Direction = SpreadDirection.Vertical;
            var tableauStyle = new VisualTraits
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Arrangement = CardArrangement.StackSquare,
                MinimumSize = presentation.Metrics.CardSize + new Size(presentation.Metrics.MinSpacingAcross, presentation.Metrics.MinSpacingDown)
            };
            var tableauArea = new UniformGridLayout
                              {
                                  Columns = 3,
                                  Rows = 3
                              };
            theEntireDisplay.Add(tableauArea);
            presentation.AddPiles(tableauArea, NamesOfTableaus, tableauStyle);

            return theEntireDisplay;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.DealToEach(NamesOfTableaus, "up");
            script.DealRemainingFaceDownTo("stock");
        }

        protected override IAction QueryActionAt(PartLocation location)
        {
            // While two tableau tops share a rank the stock offers no action, so the visible pair
            // has to be taken first.
            if (location.Matches("stock") && PairingStyleGame.SetHasPair(this.NonEmptyPilesNamed("tableau.*")))
                return null;
            return base.QueryActionAt(location);
        }

        protected override void OnTransactionEnding()
        {
            // Runs at the end of each transaction, so a tableau emptied by a pair is filled from
            // the stock before the next move.
            this.FillEmptyPilesMatching("tableau.*", this["stock"]);
        }
    }
}
