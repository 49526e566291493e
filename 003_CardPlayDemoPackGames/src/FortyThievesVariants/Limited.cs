/*
 * Forty Thieves variant with twelve tableaus, each dealt in the "3 up" format, with the base rules
 * otherwise unchanged.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	[Game("b7b957db-71ee-4293-93bd-e3d99b798296", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Limited : FortyThieves
	{
		public Limited()
		{
			TotalTableaus = 12;
			TableauDealFormat = "3 up";
		}
	}
}
