using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    public class Maria : FortyThieves
    {
        public Maria() : base()
        {
            // Nine tableaus, built down in alternating colours.
            TotalTableaus = 9;
            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
        }
    }
}
