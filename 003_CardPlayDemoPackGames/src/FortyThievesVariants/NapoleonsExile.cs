/*
 * Keeps Forty Thieves as it is except for the tableau build rule.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>A game called <em>Napoleon&#8217;s Exile</em>.</summary>
    [Game("7fd8fedf-ebe5-4ce5-81da-2d62d2538980", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class NapoleonsExile : FortyThieves
    {
        /// <summary></summary>
        public NapoleonsExile()
        {
            // Tableaux build down in rank regardless of suit.
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }
    }
}
