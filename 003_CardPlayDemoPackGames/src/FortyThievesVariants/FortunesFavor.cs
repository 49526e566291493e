/*
 * A single-deck Forty Thieves variant with one foundation per suit, dealt during setup, and twelve
 * tableaus of one face-up card each.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    [Game("197d691d-77af-47aa-b9f5-0297f132ff2d", FortyThieves.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class FortunesFavor : FortyThieves
    {
        public FortunesFavor()
        {
            TotalDecks = 1;
            TotalFoundations = CardFace.SuitsPerDeck;
            TotalTableaus = 12;
            TableauDealFormat = "1 up";
            DealFoundationsInSetup = true;
        }

        protected override void OnTransactionEnding()
        {
            // This runs as each transaction ends, so any tableau emptied by a move is refilled
            // from the stock before the next move.
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }
    }
}
