using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Metadata;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.PyramidVariants
{
    /// <summary>A game called <em>Pyramid (two decks)</em>.</summary>
    public class PyramidTwoDecks : Pyramid
    {
        /// <summary></summary>
        public PyramidTwoDecks()
        {
            TotalDecks   = 2;
            // A second deck gives enough cards for a ten-row pyramid.
            PyramidDepth = 10;
        }
    }
}
