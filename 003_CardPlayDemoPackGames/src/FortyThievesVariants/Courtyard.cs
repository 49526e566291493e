using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    public class Courtyard : NumberTen
    {
        public Courtyard()
        {
            TotalTableaus = 12;
            TableauDealFormat = "1 up";
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
        }

        protected override void OnTransactionEnding()
        {
            // Runs after each transaction so emptied tableaus are refilled from the stock.
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }
    }
}
