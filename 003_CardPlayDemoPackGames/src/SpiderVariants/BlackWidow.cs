/*
 * A Spider game that changes only the tableau build rule, so tableaus build down in rank
 * regardless of suit.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
    /// <summary>
    /// Like Spider, with any card able to move.
    /// </summary>
    [Game("efe0859e-fa0c-4e31-aa9e-190aabd54cd1", Spiderette.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class BlackWidow : Spider
    {
        public BlackWidow()
        {
            // The base constructor runs before this body, so this value replaces the build
            // sequence Spider sets.
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }
    }
}
