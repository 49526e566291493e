using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.PairingVariants
{
    /// <summary>A game called <em>Doublets</em>.</summary>
    [Game("6f2710e6-a294-438e-9431-d63ff1054dbe", PairingStyleGame.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Doublets : PairingStyleGame
    {
        /// <summary></summary>
        public Doublets()
        {
            NamesOfAdditionalPiles.Add("reserve");

            TotalTableaus = 12;
        }

        /// <inheritdoc />
        protected override bool IsOver
                => (this["reserve"].IsEmpty && this.NonEmptyPilesNamed("tableau.*").All(pile => pile.TopCard.IsFaceUp) && !SetHasPair(this.NonEmptyPilesNamed("tableau.*")));

        /// <inheritdoc />
        override public ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var game = presentation.CreateColumnLayout(VerticalAlignment.Center);
            game.Add(presentation.CreatePileVisual("reserve", new VisualTraits { Arrangement = CardArrangement.StackLeftToRight, ContentFit = ContentFit.FitWidth }));

            // There are 12 tableaux, but since they are to be laid out over two rows, we need to split the row at the 
            // midpoint. To do so, we need to tell the game presentation system about this, which we do by adding 
            // the things that will be laid out as a sub-layout. Both are simple row layouts in this case.

            var layoutTopRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
            game.Add(layoutTopRow);

            var traits         = StandardStyles.Reserve;
            // Each tableau slot is widened by one spacing so both rows space their piles alike.
            traits.MinimumSize = new Size(presentation.Metrics.CardSize.Width + presentation.Metrics.MinSpacingAcross, presentation.Metrics.CardSize.Height);
            layoutTopRow.MaximumSize = new Size(0, presentation.Metrics.CardSize.Height * 2);
            presentation.AddPiles(layoutTopRow, NamesOfTableaus.Take(6), traits);

            var layoutBottomRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
            game.Add(layoutBottomRow);
            presentation.AddPiles(layoutBottomRow, NamesOfTableaus.Skip(6), traits);
            return game;
        }

        /// <inheritdoc />
        override protected void PrepareDealScript(DealScript script)
        {
            script.Deal("4 down").To("reserve");
            // Each tableau gets three face-down cards under one face-up card, 48 in all besides
            // the four in reserve.
            script.DealToEach(NamesOfTableaus, "3 down;up");
        }

        /// <inheritdoc />
        override protected void OnTransactionEnding()
        {
            // Face-down tops are turned before empties are refilled from the reserve at the end of
            // each move.
            this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
            this.FillEmptyPilesMatching("tableau.*", this["reserve"]);
        }
    }
}
