/*
 * TripleLine variant with one deal, whose tableaus build down by suit and whose foundations build
 * up by suit. It deals one face-up card to the first foundation instead of dealing foundations at
 * setup, and a tableau may give up only its face-up top card.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	[Game("a05f224c-dd23-4941-bb4b-52a213105592", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Quadrangle : TripleLine
	{
		public Quadrangle()
		{
			TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
			FoundationBuildSequence = CardFaceSequence.SameSuitAscendingRank;
			MaximumDeals = 1;
			DealFoundationsInSetup = false;
		}

		protected override void PrepareDealScript(DealScript script)
		{
			script.Deal("up").To("foundation.1");
		}

		protected override bool AllowedToPickupAtTableau(RemovePileAction action)
		{
			return action.IsActingOnFaceUpTopCard();
		}
	}
}
