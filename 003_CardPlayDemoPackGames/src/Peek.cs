namespace CardPlay.DemoPack.Games
{
    /// <summary>
    /// Peek is an Osmosis variant whose tableau cards are dealt face up.
    /// </summary>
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
