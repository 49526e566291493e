/*
 * A Four Seasons game whose only change is that its constructor sets MaximumDeals to 2; every
 * other rule is inherited.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
    [Game("45ca4855-7017-4ad8-ae0d-11d7a5b586d6", FourSeasons.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class FlorentinePatience : FourSeasons
    {
        public FlorentinePatience()
        {
            MaximumDeals = 2;
        }
    }
}
