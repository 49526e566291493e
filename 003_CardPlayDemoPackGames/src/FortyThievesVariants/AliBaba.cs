/*
 * Derives a one-deck, four-foundation game from NumberTen, dealing four face-up cards to each
 * tableau and building tableaux down in the same suit.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>A game called <em>Ali Baba</em>.</summary>
    [Game("63f834c3-557a-47f7-b30a-8401f15d50de", FortyThieves.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class AliBaba : NumberTen
    {
        /// <summary></summary>
        public AliBaba()
        {
            TotalDecks           = 1;
            TotalFoundations     = 4;
            TableauDealFormat     = "4 up";
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
        }
    }
}
