namespace CardPlay.DemoPack.Games.SpiderVariants
{
    using Model.CardModel;

    /// <summary>
    /// Spider whose tableaus build down in the same colour instead of the same suit.
    /// </summary>
    public class Tarantula : Spider
    {
        public Tarantula()
        {
            TableauBuildSequence = CardFaceSequence.SameColorDescendingRank;
        }
    }
}
