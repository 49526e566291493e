/*
 * Forty Thieves variant with nine tableaus that build down in rank in alternating colors; other
 * settings come from FortyThieves.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    [Game("bf4c67ed-dbfd-445c-bfba-a93855f5e953", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Maria : FortyThieves
    {
        public Maria() : base()
        {
            TotalTableaus = 9;
            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
        }
    }
}
