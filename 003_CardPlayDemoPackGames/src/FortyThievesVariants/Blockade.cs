/*
 * Sets up a single-deal Forty Thieves variant with twelve tableaus, each dealt one face-up card,
 * that builds down by suit. Clicking the stock's top card gives a DealOutTableauAction, and after
 * every transaction empty tableaus are refilled from the stock.
 */
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	[Game("137a7dd3-de4c-4772-b04f-54eba0685882", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Blockade : FortyThieves
	{
		public Blockade()
		{
			MaximumDeals = 1;
			TotalTableaus = 12;
			TableauDealFormat = "1 up";
			TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
		}

		/// <summary>
		/// Only a face-up run at the top of a tableau that follows TableauBuildSequence may be
		/// picked up.
		/// </summary>
		protected override bool AllowedToPickupAtTableau(RemovePileAction action)
		{
			return action.IsActingOnFaceUpTopPileInSequence(TableauBuildSequence);
		}

		protected override IAction QueryActionAt(PartLocation location)
		{
			Card card = CardAt(location);
			// An empty location offers no action.
			if (card == null)
			{
				return null;
			}
			// Only the top card of the stock deals; every other location falls through to the base
			// rules.
			if (location.Matches("stock") && location.Index == this["stock"].TopIndex)
			{
				return new DealOutTableauAction(this, location);
			}

			return base.QueryActionAt(location);
		}

		protected override void OnTransactionEnding()
		{
			this.FillFromStockEmptyPilesMatching("tableau.*");
		}
	}
}
