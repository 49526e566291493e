using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Metadata;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>A game called <em>Napoleon&#8217;s Exile</em>.</summary>
    public class NapoleonsExile : FortyThieves
    {
        /// <summary></summary>
        public NapoleonsExile()
        {
            // Builds down regardless of suit instead of the base game's sequence.
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }
    }
}
