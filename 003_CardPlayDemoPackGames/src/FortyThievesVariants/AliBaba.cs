using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Metadata;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>A game called <em>Ali Baba</em>.</summary>
    public class AliBaba : NumberTen
    {
        /// <summary></summary>
        public AliBaba()
        {
            // One deck with four foundations, each column starting with four face-up cards.
            TotalDecks           = 1;
            TotalFoundations     = 4;
            TableauDealFormat     = "4 up";
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
        }
    }
}
