/*
 * Defines three Beleaguered Castle variants on top of StandardCardGame. The base game has four
 * foundations and eight tableaus that build down in rank regardless of suit. It lays them out as
 * two columns of four tableaus on either side of a foundation column, and deals aces to the
 * foundations before six face-up cards to each tableau. Citadel reroutes each tableau card to a
 * foundation that can accept it. Streets and Alleys deals every card to the tableaus.
 */
using System;
using System.Linq;

using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;

namespace CardPlay.DemoPack.Games {
	/// <summary>
	/// Rules for the Beleaguered Castle game <see href="http://www.papergames.net/bcastle.htm"/>.
	/// </summary>
	public class BeleagueredCastle : StandardCardGame {
		public const string FamilyName = "Beleaguered Castle";

		public BeleagueredCastle() {
			TotalFoundations = 4;
			TotalTableaus = 8;
			TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
		}

		#region Presentation

		public override CardPlay.Model.Layout.ILayoutSite CreatePresentation(IPresentationContext presentation) {
			// Each tableau column must be at least four card widths wide and one card tall,
			// leaving room for its cards to fan sideways.
			Size minPileSize = new Size(presentation.Metrics.CardSize.Width * 4,
			                            presentation.Metrics.CardSize.Height);

			var page = new SideBySideLayout {
			                                Direction = SpreadDirection.Horizontal,
			                                HorizontalContentAlignment = HorizontalAlignment.Center,
			                                VerticalContentAlignment = VerticalAlignment.Bottom,
			                                MinimumSpacing = presentation.Metrics.MinSpacingAcross,
			                                };

			SideBySideLayout stack;

			stack = CreateColumnLayout(presentation);
			page.Add(stack);
			// Left-side tableaus stack right to left and align right, mirroring the left-to-right
			// traits used for the right-side tableaus.
			var traits1 = new VisualTraits {
			                               	EmptyCue = () => EmptyPileCue.Outlined,
			                               	Arrangement = CardArrangement.StackRightToLeft,
			                               	HorizontalAlignment = HorizontalAlignment.Right,
			                               	ContentFit = ContentFit.FitWidth,
			                               };
			stack.MinimumSize = minPileSize;

			presentation.AddPiles(stack,
			                      new[] {"tableau.1", "tableau.2", "tableau.3", "tableau.4"},
			                      traits1);

			{
				// The order of page.Add calls fixes the columns from left to right: tableaus 1-4,
				// then foundations, then tableaus 5-8.
				stack = CreateColumnLayout(presentation);
				page.Add(stack);

				presentation.AddFoundationPiles(this, stack, FoundationBaseRank);

				stack = CreateColumnLayout(presentation);
				page.Add(stack);

				var traits2 = new VisualTraits {
				                               	EmptyCue = () => EmptyPileCue.Outlined,
				                               	Arrangement = CardArrangement.StackLeftToRight,
				                               	ContentFit = ContentFit.FitWidth,
				                               };
				stack.MinimumSize = minPileSize;

				presentation.AddPiles(stack,
				                      new[] {
				                            	"tableau.5",
				                            	"tableau.6",
				                            	"tableau.7",
				                            	"tableau.8"
				                            },
				                      traits2);
			}

			return page;
		}

		/// <summary>
		/// Builds the vertical, top-aligned stack used for each of the three page columns.
		/// </summary>
		private static SideBySideLayout CreateColumnLayout(IPresentationContext presentation) {
			var stack = new SideBySideLayout {
			                                 	Direction = SpreadDirection.Vertical,
			                                 	MinimumSpacing = presentation.Metrics.MinSpacingDown,
			                                 	VerticalContentAlignment = VerticalAlignment.Top,
			                                 };
			return stack;
		}

		#endregion
		protected override void PrepareDealScript(DealScript script) {
			script.DealAcesTo(NamesOfFoundations, CardOrientation.FaceUp);
			// Runs after the aces are placed, so the tableau cards come from what remains.
			script.DealToEach(NamesOfTableaus, "6 up");
		}
	}

	/// <summary>
	/// Rules for the Citadel game <see href="http://www.papergames.net/bcastle.htm#Citadel"/>.
	/// </summary>
	public class Citadel : BeleagueredCastle {
		/// <summary>
		/// Replaces the whole deal: the compiled script places the aces first, then one action per
		/// tableau deals that pile's cards.
		/// </summary>
		protected override IDealAction CreateDealScript() {
			var script = new DealScript();
			script.DealAcesTo(this.NamesOfFoundations, CardOrientation.FaceUp);

			var sequence = new DealSequence();
			sequence.Add(script.Compile());

			foreach(var targetPile in this.PilesNamed(NamesOfTableaus)) {
				// The loop variable is copied so each lambda keeps its own pile under older C#
				// foreach capture rules, where all closures would otherwise share it.
				var target = targetPile;
				// Picks the first foundation whose build sequence accepts the card on its current
				// top card. Concatenating the tableau's name as a fallback guarantees First has an
				// element, so a card that fits nowhere lands on the tableau.
				sequence.Add(new DealTableauAction(card =>
					PilesNamed(NamesOfFoundations)
						.Where(foundation => FoundationBuildSequence.IsSatisfiedBy(foundation.TopCard, card))
						.Select(foundation => foundation.Name)
						.Concat(new[] { target.Name })
						.First()
				));
			}

			return sequence;
		}

		class DealTableauAction : IDealAction {
			public DealTableauAction(Func<Card, string> targetSelector) {
				SelectTarget = targetSelector;

			}
			private Func<Card, string> SelectTarget { get; set; }

			/// <summary>
			/// Deals six face-up cards of any face, each routed by the selector at the moment it is
			/// dealt, and always reports success.
			/// </summary>
			public bool Execute(IDealContext context) {
				for(int i = 0; i < 6; ++i)
					context.DealCard(CardFaceSpecification.Any, CardOrientation.FaceUp, target: SelectTarget);
				return true;
			}
		}
	}

	/// <summary>
	/// Rules for the Streets and Alleys game <see href="http://www.papergames.net/bcastle.htm#Streets and Alleys"/>.
	/// </summary>
	public class StreetsAndAlleys : BeleagueredCastle {
		/// <summary>
		/// Deals no aces to the foundations up front. Tableaus 1-4 get seven cards and tableaus 5-8
		/// get six, for 28 + 24 = 52 cards.
		/// </summary>
		protected override IDealAction CreateDealScript() {
			var script = new DealScript();
			script.Deal("7 up").To("tableau.1");
			script.Deal("7 up").To("tableau.2");
			script.Deal("7 up").To("tableau.3");
			script.Deal("7 up").To("tableau.4");
			script.Deal("6 up").To("tableau.5");
			script.Deal("6 up").To("tableau.6");
			script.Deal("6 up").To("tableau.7");
			script.Deal("6 up").To("tableau.8");
			return script.Compile();
		}
	}
}
