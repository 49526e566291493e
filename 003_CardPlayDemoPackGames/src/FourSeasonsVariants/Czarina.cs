/*
 * FourSeasons variant that, at the end of every transaction, refills empty tableau piles from the
 * stock.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
	[Game("515d8630-9162-4900-8edd-d5e313657397", FourSeasons.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
	public class Czarina : FourSeasons
	{
		protected override void OnTransactionEnding()
		{
			this.FillFromStockEmptyPilesMatching("tableau.*");
		}
	}
}
