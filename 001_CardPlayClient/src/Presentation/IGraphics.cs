using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Primitives;

namespace CardPlay.Presentation {
    /// <summary>
    /// The images the table is drawn with. Images come back as object, so no concrete image type
    /// appears here.
    /// </summary>
    public interface IGraphics {
        /// <summary>The size every card image is drawn at.</summary>
        Size CardSize { get; }

        /// <summary>The card's face, showing its rank and suit, when it is face up; otherwise its back.</summary>
        object ImageForCard(Card card);

        /// <summary>The cue an empty pile shows, or null for none.</summary>
        object ImageForEmptyCue(EmptyPileCue emptyCue);
    }
}
