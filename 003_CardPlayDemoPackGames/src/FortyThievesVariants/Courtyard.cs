/*
 * A Number Ten variant with twelve one-card, face-up tableaus built down in suit. Empty tableaus
 * are refilled from the stock as each transaction ends.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    [Game("0eee45b1-67aa-4d91-ae40-3d61a639a9c7", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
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
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }
    }
}
