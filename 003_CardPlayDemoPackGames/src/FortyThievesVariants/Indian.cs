using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    public class Indian : FortyThieves
    {
        public Indian()
            : base()
        {
            // Tableau builds go down in rank onto any suit other than the card's own.
            TableauBuildSequence = CardFaceSequence.DifferentSuitDescendingRank;
        }
    }
}
