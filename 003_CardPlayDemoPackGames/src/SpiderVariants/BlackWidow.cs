using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
    /// <summary>
    /// Like Spider, with any card able to move.
    /// </summary>
    public class BlackWidow : Spider
    {
        public BlackWidow()
        {
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }
    }
}
