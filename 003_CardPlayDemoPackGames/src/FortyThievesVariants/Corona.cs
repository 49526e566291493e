using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

using static CardPlay.Model.GameModel.Presentation.PresentationExtensions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>  
    /// 40 Thieves variant with twelve tableaus of three face-up cards, in 
    /// which empty tableaus are filled from the stock. 
    /// </summary>
    [Game("c8a91d51-e96d-45db-b813-f5c77f127f8c", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Corona : FortyThieves
    {
        /// <summary>
        /// Constructs and initializes a new instance.
        /// </summary>
        public Corona()
        {
            // Twelve tableaus of three face-up cards each.
            TotalTableaus = 12;
            TableauDealFormat = "3 up";
        }

        #region Duties at the end of each move
        /// <summary>
        /// Fill empty tableaus from the stock.
        /// </summary>
        protected override void OnTransactionEnding()
        {
            // Runs at the end of each move, so an emptied tableau is refilled from the stock
            // before play goes on.
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }
        #endregion
    }
}
