/*
 * FourSeasons variant whose foundation deal replaces the base one by dealing a face-up card chosen
 * by the "face(ace)" format to the first foundation.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
	[Game("496f05a4-26d2-4136-b9c7-87d9a76b7389", FourSeasons.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
	public class LittleWindmill : FourSeasons
	{
		protected override void PrepareDealScriptForFoundations(DealScript script)
		{
			script.Deal("face(ace) up").To("foundation.1");
		}
	}
}
