using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    public class DoubleRail : NumberTen
    {
        public DoubleRail() : base()
        {
            // Five tableaus of a single face-up card, built down regardless of suit.
            TotalTableaus = 5;
            TableauDealFormat = "1 up";
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }
    }
}
