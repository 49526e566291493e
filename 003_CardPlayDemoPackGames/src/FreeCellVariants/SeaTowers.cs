/*
 * Sets up a FreeCell-family game with ten tableaus and four reserves, then lays out and deals its
 * piles. The top row splits the foundations around the reserves: foundations 1 and 2, a spacer,
 * the reserves, another spacer, then foundations 3 and 4, with the tableaus in a second row below.
 * The deal puts one face-up card in each of the two middle reserves and five face-up cards in
 * every tableau.
 */
namespace CardPlay.DemoPack.Games.FreeCellVariants {
	using CardPlay.Model.ActionModel;
	using CardPlay.Model.CardModel;
	using CardPlay.Model.GameModel;
	using CardPlay.Model.GameModel.Actions;
	using CardPlay.Model.GameModel.Presentation;
	using CardPlay.Model.Layout;
	using CardPlay.Model.Primitives;
	using System.Linq;

	[Game("e668640b-a7bc-46e0-9b71-7883ab06751c", FreeCellBase.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class SeaTowers : FreeCellBase {
        public SeaTowers() {
            TotalTableaus = 10;
            TotalReserves = 4;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation) {
            LayoutMetrics metrics = presentation.Metrics;

            var root = new SideBySideLayout() {
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Direction = SpreadDirection.Vertical,
                MinimumSpacing = metrics.MinSpacingDown,
                MaximumSpacing = metrics.MinSpacingDown,
            };

            var topRow = presentation.CreateRowLayout(HorizontalAlignment.Center);

            // Replaces the centered alignment the row was just created with, so its content lines
            // up from the left.
            topRow.HorizontalContentAlignment = HorizontalAlignment.Left;
            // The patterns foundation.[1-2] here and foundation.[3-4] below split the four
            // foundations between the two ends of the row.
            foreach (string foundationName in PilesNamed(@"foundation.[1-2]").Select(pile => pile.Name)) {
                topRow.Add(presentation.CreatePileVisual(foundationName, StandardStyles.Foundation));
            }
            // Spacers on both sides of the reserves keep them visually apart from the foundations.
            topRow.Add(presentation.CreateCardSpacer());
            {
                var reserveStyle = new VisualTraits() {
                    EmptyCue = () => EmptyPileCue.None,
                    Arrangement = CardArrangement.StackSquare,
                    ContentFit = ContentFit.Ignore,
                };
                foreach (CardPile reservePile in PilesNamed(@"reserve.*")) {
                    topRow.Add(presentation.CreatePileVisual(reservePile.Name, reserveStyle));
                }
                topRow.Add(presentation.CreateCardSpacer());
                foreach (string foundationName in PilesNamed(@"foundation.[3-4]").Select(pile => pile.Name)) {
                    topRow.Add(presentation.CreatePileVisual(foundationName, StandardStyles.Foundation));
                }
                root.Add(topRow);

                SideBySideLayout tableaus = presentation.CreateRowLayout(HorizontalAlignment.Center);
                foreach (CardPile tableauPile in PilesNamed(@"tableau.*")) {
                    tableaus.Add(presentation.CreatePileVisual(tableauPile.Name, StandardStyles.Tableau));
                }
                root.Add(tableaus);


                return root;
            }
        }

        protected override void PrepareDealScript(DealScript script) {
			// Only reserves 2 and 3, the middle two of four, get a card; reserves 1 and 4 start
			// empty.
			script.Deal("1 up").To("reserve.2");
			script.Deal("1 up").To("reserve.3");
			// Ten tableaus of five cards make 50, and with the two reserve cards 52 cards are
			// dealt.
			script.DealToEach(NamesOfTableaus, "5 up");
		}
	}
}
