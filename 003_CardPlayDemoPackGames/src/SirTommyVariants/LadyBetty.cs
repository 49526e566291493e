namespace CardPlay.DemoPack.Games.SirTommyVariants
{
    /// <summary>
    /// Sir Tommy played with six tableaus.
    /// </summary>
    public class LadyBetty : SirTommy
    {
        public LadyBetty()
        {
            TotalTableaus = 6;
        }
    }
}
