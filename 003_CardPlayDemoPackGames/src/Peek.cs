using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games
{
    /// <summary>
    /// Peek is an Osmosis variant whose tableau cards are dealt face up.
    /// </summary>
    [Game("469b0034-36e2-4ddc-a8dd-9f1d6aea1dfc", "Osmosis", 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Peek : Osmosis
    {
        /// <summary>
        /// Constructs the game.
        /// </summary>
        public Peek()
        {
            // Same four cards per tableau as the base game, but dealt face up.
            TableauDealPattern = "4 up";
        }
    }
}
