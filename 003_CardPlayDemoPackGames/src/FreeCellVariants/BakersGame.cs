/*
 * Sets up a FreeCell-family game with eight tableaus and four reserves, then lays out and deals
 * its piles. The layout stacks two rows vertically: the reserves beside the foundations on top,
 * and the tableaus below. Piles are looked up by name pattern, so the layout follows whatever
 * piles exist under those names. The deal gives six face-up cards to every tableau and one more to
 * the first four, placing 52 cards as 7, 7, 7, 7, 6, 6, 6, 6.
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

	[Game("500f58a3-2861-468e-8aac-d88942c86bee", FreeCellBase.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class BakersGame : FreeCellBase {
        public BakersGame() {
            TotalTableaus = 8;
            TotalReserves = 4;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation) {
            LayoutMetrics metrics = presentation.Metrics;

            // Minimum and maximum spacing are equal, so the gap between the two rows is fixed at
            // the minimum downward spacing.
            var root = new SideBySideLayout() {
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Direction = SpreadDirection.Vertical,
                MinimumSpacing = metrics.MinSpacingDown,
                MaximumSpacing = metrics.MinSpacingDown,
            };

            var row1 = presentation.CreateRowLayout(HorizontalAlignment.Center);

            var reserveRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
            {
                // Reserves show no cue when empty, keep their cards squared in one stack and
                // ignore content fit.
                var reserveStyle = new VisualTraits() {
                    EmptyCue = () => EmptyPileCue.None,
                    Arrangement = CardArrangement.StackSquare,
                    ContentFit = ContentFit.Ignore,
                };
                foreach (CardPile reservePile in PilesNamed(@"reserve.*")) {
                    reserveRow.Add(presentation.CreatePileVisual(reservePile.Name, reserveStyle));
                }
                row1.Add(reserveRow);

                SideBySideLayout right = presentation.CreateRowLayout(HorizontalAlignment.Center);
                // Foundations share one style built for this game from Rank.Ace and the value 1.
                presentation.AddPiles(right, PilesNamed(@"foundation.*").Select(pile => pile.Name),
                    presentation.StyleForRepeatedRankFoundation(this, Rank.Ace, 1));
                row1.Add(right);
                root.Add(row1);

                SideBySideLayout tableaus = presentation.CreateRowLayout(HorizontalAlignment.Center);
                foreach (CardPile tableauPile in PilesNamed(@"tableau.*")) {
                    tableaus.Add(presentation.CreatePileVisual(tableauPile.Name, StandardStyles.Tableau));
                }
                root.Add(tableaus);


                return root;
            }
        }

        protected override void PrepareDealScript(DealScript script) {
            script.DealToEach(NamesOfTableaus, "6 up");
            // Take(4) follows the order in which NamesOfTableaus yields names, so the extra card
            // goes to the first four names it gives.
            script.DealToEach(NamesOfTableaus.Take(4), "1 up");
        }
    }
}
