/*
 * Implements a one-deck FreeCell-family game with seven tableaus and seven reserves.
 * CreateDealScript builds its own deal sequence: it seeds three foundations and the first tableau,
 * then deals out the rest, so PrepareDealScript is left empty. The layout puts the reserve row
 * above the tableau row in the left column, a spacer in the middle and the foundations stacked in
 * the right column.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.FreeCellVariants
{
	[Game("7a64068a-1a24-4af3-a5de-2e28119c4507", FreeCellBase.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class Penguin : FreeCellBase
	{
		public Penguin()
		{
			TotalTableaus = 7;
            TotalReserves = 7;
		}

		public override ILayoutSite CreatePresentation(IPresentationContext presentation)
		{
			LayoutMetrics metrics = presentation.Metrics;

			// Three columns in one row: the reserve and tableau block, a spacer, and the
			// foundation column, added in that order.
			GridLayout top = new GridLayout
			{
				Columns = 3,
				Rows = 1,
				HorizontalContentAlignment = HorizontalAlignment.Center,
				VerticalContentAlignment = VerticalAlignment.Stretch,
			};

            // The minimum and maximum spacing are both MinSpacingDown, so the gap between the
            // reserve row and the tableau row is fixed.
            var reserves = new SideBySideLayout
            {
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Direction = SpreadDirection.Vertical,
                MinimumSpacing = metrics.MinSpacingDown,
                MaximumSpacing = metrics.MinSpacingDown,
            };
            SideBySideLayout reserve = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            
			// Reserve cells show no empty cue, lay cards out as a square stack and ignore content
			// fit.
			var reserveStyle = new VisualTraits { EmptyCue = () => EmptyPileCue.None, Arrangement = CardArrangement.StackSquare, ContentFit = ContentFit.Ignore };
			foreach (var reservePile in PilesNamed("reserve.*"))
			{
				reserve.Add(presentation.CreatePileVisual(reservePile.Name, reserveStyle));
			}
			reserves.Add(reserve);
            {
                var row = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
                row.VerticalContentAlignment = VerticalAlignment.Top;
                foreach (var tableau in PilesNamed("tableau.*"))
                {
                    row.Add(presentation.CreatePileVisual(tableau.Name, StandardStyles.Tableau));
                }
                reserves.Add(row);
                top.Add(reserves);
                top.Add(presentation.CreateMinimalSpacer());
                {
                    var foundation = presentation.CreateColumnLayout(VerticalAlignment.Stretch);
                    foreach (var name in PilesNamed("foundation.*").Select(pile => pile.Name))
                    {
                        foundation.Add(presentation.CreatePileVisual(name, StandardStyles.Foundation));
                    }
                    top.Add(foundation);
                    return top;
                }
            }
		}

		/// <summary>
		/// Left empty because CreateDealScript below builds the whole deal itself.
		/// </summary>
		protected override void PrepareDealScript(DealScript script)
		{
		}

		protected override IDealAction CreateDealScript()
		{
			// Matches cards of the foundation base rank.
			Predicate<CardFace> hasFoundationBaseRank = face => face.Rank == FoundationBaseRank;

			DealSequence sequence = new DealSequence();
			// The first foundation takes a card with no rank restriction, while the next two and
			// tableau.1 take only cards that match hasFoundationBaseRank.
			sequence.Add(new DealCardAction("foundation.1") { Orientation = CardOrientation.FaceUp });
			sequence.Add(new DealCardAction("foundation.2", hasFoundationBaseRank) { Orientation = CardOrientation.FaceUp });
			sequence.Add(new DealCardAction("foundation.3", hasFoundationBaseRank) { Orientation = CardOrientation.FaceUp });
			sequence.Add(new DealCardAction("tableau.1", hasFoundationBaseRank) { Orientation = CardOrientation.FaceUp });

			DealScript dealTableau = new DealScript();
			// tableau.1 already holds its base-rank card, so six more give it seven like the
			// others. In total that is 3 foundation cards + 1 + 6 + 6×7 = 52 cards, one standard
			// deck.
			dealTableau.Deal("6 up").To("tableau.1");
			dealTableau.Deal("7 up").To("tableau.2");
			dealTableau.Deal("7 up").To("tableau.3");
			dealTableau.Deal("7 up").To("tableau.4");
			dealTableau.Deal("7 up").To("tableau.5");
			dealTableau.Deal("7 up").To("tableau.6");
			dealTableau.Deal("7 up").To("tableau.7");
			sequence.Add(dealTableau.Compile());

			return sequence;
		}

        /// <summary>
        /// Every tableau pickup is reported as possible, whatever the action.
        /// </summary>
        protected override bool IsTableauMovePossible(RemovePileAction action)
        {
            return true;
        }
	}
}
