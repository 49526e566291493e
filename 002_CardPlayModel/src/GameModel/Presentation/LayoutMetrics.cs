using CardPlay.Model.Primitives;

namespace CardPlay.Model.GameModel.Presentation
{
    /// <summary>
    /// The measures that game layouts and card arrangements are built from: the size of a card,
    /// how far a card is offset on the card below it, and the spacing between piles.
    /// </summary>
    public class LayoutMetrics
    {
        public Size CardSize { get; set; }

        public Size StackingOffsetOnFaceUpCard { get; set; }

        public Size StackingOffsetOnFaceDownCard { get; set; }

        /// <summary>The largest offset that a stacked card may take.</summary>
        public Size MaxStackingSize { get; set; }

        public int MinSpacingAcross { get; set; }

        public int MaxSpacingAcross { get; set; }

        public int MinSpacingDown { get; set; }

        public int MaxSpacingDown { get; set; }
    }
}
