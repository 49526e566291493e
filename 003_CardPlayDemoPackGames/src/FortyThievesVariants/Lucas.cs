/*
 * Configures a Forty Thieves variant on top of NumberTen's rules: two deals, thirteen tableaus
 * each dealt three face-up cards, same-suit descending builds, and foundations dealt during setup.
 */
namespace CardPlay.DemoPack.Games.FortyThievesVariants {
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Presentation;

	[Game("02777556-08c1-4680-ba46-71d17a67aa5d", FortyThieves.FamilyName, 2, LevelOfSkill.ChanceOnly, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Lucas : NumberTen {
		public Lucas() {
			MaximumDeals = 2;
            TotalTableaus = 13;
            TableauDealFormat = "3 up";
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
            DealFoundationsInSetup = true;
		}
	}
}
