/*
 * Changes NumberTen only in its tableau deal format: three cards face down, then face-up cards.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	[Game("0271e2da-70c4-434b-bf6f-a74a4908bd5e", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Emperor : NumberTen
	{
		public Emperor()
		{
			TableauDealFormat = "3 down;up";
		}
	}
}
