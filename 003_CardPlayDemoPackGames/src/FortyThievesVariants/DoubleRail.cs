/*
 * NumberTen variant with five tableaus. Each tableau is dealt a single face-up card and builds
 * down in rank regardless of suit.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    [Game("c7838451-9ef6-4baf-83d3-40e14e896f20", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class DoubleRail : NumberTen
    {
        public DoubleRail() : base()
        {
            TotalTableaus = 5;
            TableauDealFormat = "1 up";
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }
    }
}
