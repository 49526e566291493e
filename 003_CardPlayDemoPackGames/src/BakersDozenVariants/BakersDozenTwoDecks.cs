using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.BakersDozenVariants
{
    /// <summary>
    /// Baker's Dozen variant using two decks (and eight foundations).
    /// </summary>
    [Game("4b51b195-06f9-41ab-9d55-451697839551", GoodMeasure.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class BakersDozenTwoDecks : BakersDozen
    {
        /// <summary>
        /// Construct an initialize a new game.
        /// </summary>
        public BakersDozenTwoDecks()
        {
            // Two decks need eight foundations, one per suit per deck; changing one without the
            // other leaves foundations unfilled or short.
            TotalDecks = 2;
            TotalFoundations = 8;
        }
    }
}
