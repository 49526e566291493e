/*
 * Keeps every Sir Tommy rule and changes only the number of tableaus, from four to six.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.SirTommyVariants
{
    [Game("a1c54c41-9722-4ad2-bac1-00f1b8e97524", SirTommy.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class LadyBetty : SirTommy
    {
        public LadyBetty()
        {
            TotalTableaus = 6;
        }
    }
}
