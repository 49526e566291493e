/*
 * Implements a one-deck game in which the queens are stripped from the deck and, once the initial
 * deal completes, placed face up in a reserve. The game is complete when that reserve is empty.
 * FoundationRankAt sets the base rank for each foundation: foundations 1 to 4 start at six and
 * build up by suit, while 5 to 8 start at five and build down by suit. After each transaction,
 * OnTransactionEnding removes any reserved queen whose suit is otherwise complete on the
 * foundations. The presentation puts the stock and waste beside a 3x3 grid, with the reserve in
 * the middle cell and the eight foundations around it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games
{
	[Game("04e7f9c6-b77c-40a8-94c5-4dd23f35dfba", "Captive Queens", 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
	public class CaptiveQueens : StandardCardGame
	{
		public CaptiveQueens()
		{
			NamesOfAdditionalPiles.AddRange(new[] { "reserve", "stock", "waste" });

			MaximumDeals = 3;
			CardsPerDeal = 1;
			TotalTableaus = 0;
			TotalFoundations = 8;

			// The queens were stripped from the deck, so this handler adds them back once the
			// initial deal is done, one face-up queen for each suit in SuitSequence order.
			InitialDealCompleted += delegate
			{
				foreach (Card card in DealScript.SuitSequence.Select(suit => new Card(Rank.Queen, suit) { IsFaceUp = true }))
				{
					this["reserve"].AddCardToTop(card);
				}
			};
		}

		/// <summary>
		/// Queens leave the reserve only through OnTransactionEnding, so an empty reserve means
		/// every suit has reached its foundations.
		/// </summary>
		protected override bool IsComplete { get { return this["reserve"].IsEmpty; } }

		public override ILayoutSite CreatePresentation(IPresentationContext presentation)
		{
			SideBySideLayout top = presentation.CreateRowLayout(HorizontalAlignment.Stretch);

			top.Add(presentation.CreateStockWasteLayout(this, SpreadDirection.Horizontal));

			// Cells are filled in the order the visuals are added below, with the reserve as the
			// fifth of nine.
			var grid = new UniformGridLayout { Columns = 3, Rows = 3 };
			top.Add(grid);

			{
				var style = StandardStyles.Foundation;
				// Integer arithmetic makes each foundation at least one and a half cards wide and
				// one and a quarter cards tall, so a 70x96 card gives a 105x120 minimum.
				style.MinimumSize = new Size(presentation.Metrics.CardSize.Width * 3 / 2, presentation.Metrics.CardSize.Height * 5 / 4);
				style.UpdateBaseCues = UpdateFoundationCues;

				// The same style object is given new alignments before each CreatePileVisual call,
				// so reordering these statements changes which foundation gets which alignment.
				style.HorizontalAlignment = HorizontalAlignment.Right;
				style.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("foundation.1", style));
				
				style.HorizontalAlignment = HorizontalAlignment.Center;
				style.VerticalAlignment = VerticalAlignment.Top;
				grid.Add(presentation.CreatePileVisual("foundation.5", style));
				
				style.HorizontalAlignment = HorizontalAlignment.Left;
				style.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("foundation.2", style));
				
				style.HorizontalAlignment = HorizontalAlignment.Left;
				style.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("foundation.6", style));

				VisualTraits reserveStyle = StandardStyles.Reserve;
				reserveStyle.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("reserve", reserveStyle));

				style.HorizontalAlignment = HorizontalAlignment.Right;
				style.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("foundation.7", style));

				style.HorizontalAlignment = HorizontalAlignment.Right;
				style.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("foundation.3", style));

				style.HorizontalAlignment = HorizontalAlignment.Center;
				style.VerticalAlignment = VerticalAlignment.Bottom;
				grid.Add(presentation.CreatePileVisual("foundation.8", style));

				style.HorizontalAlignment = HorizontalAlignment.Left;
				style.VerticalAlignment = VerticalAlignment.Center;
				grid.Add(presentation.CreatePileVisual("foundation.4", style));
			}

			return top;
		}

		/// <summary>
		/// Each foundation's empty cue shows its own base rank, as decided by FoundationRankAt.
		/// </summary>
		private void UpdateFoundationCues(CardPile pile, BaseCues cues)
		{
			Rank rank = FoundationRankAt(pile.Location);
			cues.SetRankCue(rank).
				SetRepeatedRankFoundationSuitCue(PilesNamed("foundation.*"), rank);
		}

		protected override IEnumerable<Card> CardsInInitialDeal
		{
			get
			{
				// Every queen is removed here; the InitialDealCompleted handler places them in the
				// reserve afterwards.
				return DeckFactory.CreateStrippedDeck(face => face.Rank != Rank.Queen);
			}
		}

		protected override void PrepareDealScript(DealScript script)
		{
			script.DealRemainingFaceDownTo("stock");
		}

		protected override void OverridePlayingRules(PlayingRules playingRules)
		{
			// The player can never pick up a queen from the reserve, so queens leave only through
			// the automatic removal in OnTransactionEnding.
			playingRules.At("reserve").Permit<RemovePileAction>().Never();
		}

		protected override bool AllowedToBuildFoundation(MovePileAction action)
		{
			Rank foundationRank = FoundationRankAt(action.Location);
			if (foundationRank == Rank.Five)
			{
				return action.IsBuildingFoundation(CardFaceSequence.SameSuitDescendingRank, foundationRank);
			}

			return action.IsBuildingFoundation(CardFaceSequence.SameSuitAscendingRank, foundationRank);
		}

		protected override void OnTransactionEnding()
		{
			CardPile reserve = this["reserve"];
			// Each foundation's suit is taken from its bottom card. The deck has RanksPerSuit - 1
			// cards per suit once the queens are stripped, so a total that large across a suit's
			// foundations means the whole suit is there, and that suit's queen is removed. ToList
			// collects the removals before any are executed, so the reserve is not changed while
			// it is being enumerated.
			var cardsToBeMoved = reserve.
				Where(card => this.NonEmptyPilesNamed("foundation.*").
				Where(pile => pile.BottomCard.Suit == card.Suit).
				SelectMany(pile => pile).
				Count() == CardFace.RanksPerSuit - 1).
				Select(card => new RemoveCardAction(this, reserve.LocationOf(card))).
				ToList();
			cardsToBeMoved.ForEach(Execute);
		}

		private static Rank FoundationRankAt(PartLocation location)
		{
			// Ordinals up to 4 give Six and the rest give Five, so "foundation.3" builds up from
			// six and "foundation.7" builds down from five.
			return StandardPileNames.GetOrdinal(location) <= 4 ? Rank.Six : Rank.Five;
		}
	}
}
