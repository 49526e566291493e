using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
    public class FlorentinePatience : FourSeasons
    {
        public FlorentinePatience()
        {
            // Overrides the deal limit inherited from FourSeasons.
            MaximumDeals = 2;
        }
    }
}
