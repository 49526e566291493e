/*
 * Forty Thieves variant whose tableaus build down in rank, each card differing in suit from the
 * card it lands on.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    [Game("375d81c0-4ff5-4033-b88e-e76a395f4506", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Indian : FortyThieves
    {
        public Indian()
            : base()
        {
            TableauBuildSequence = CardFaceSequence.DifferentSuitDescendingRank;
        }
    }
}
