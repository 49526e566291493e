/*
 * Pyramid variant judged by the reserve alone: it is won once the reserve is empty, whatever stays
 * in the stock or waste.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.PyramidVariants
{
    [Game("9688bf64-8dbf-4f4b-a363-cb906448a0c1", Pyramid.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class PyramidStones : PyramidEasyCouple
    {
        public override int PercentComplete
        {
            get
            {
                int initial = Layout["reserve"].Count;
                int remaining = this["reserve"].Count;
                // With a 28-site layout and 7 reserve cards left: 100 - 700 / 28 = 75.
                return 100 - (100 * remaining) / initial;
            }
        }

        protected override bool IsComplete
        {
            get
            {
                return this["reserve"].IsEmpty;
            }
        }
    }
}
