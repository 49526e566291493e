using System;
using CardPlay.Model.Layout;
using Size = CardPlay.Model.Primitives.Size;

namespace CardPlay.Model.GameModel.Presentation
{
    /// <summary>
    /// The usual traits of each kind of pile. Each read returns a new copy, so a game may change
    /// the copy it gets without changing the style for others.
    /// </summary>
    public static class StandardStyles
    {
        /// <summary>Cards cascade downwards; the pile grows to the height of its cards.</summary>
        public static VisualTraits Tableau
        {
            get { return Style(CardArrangement.StackTopToBottom, EmptyPileCue.Outlined, HorizontalAlignment.Center, VerticalAlignment.Top, ContentFit.FitHeight); }
        }

        /// <summary>Cards lie squared on one another over a cue that names the suit to start with.</summary>
        public static VisualTraits Foundation
        {
            get { return Style(CardArrangement.StackSquare, EmptyPileCue.Foundation, HorizontalAlignment.Center, VerticalAlignment.Top, ContentFit.Ignore); }
        }

        /// <summary>A squared tower of face-down cards.</summary>
        public static VisualTraits Stock
        {
            get { return Style(CardArrangement.StackTower, EmptyPileCue.Redeal, HorizontalAlignment.Center, VerticalAlignment.Center, ContentFit.Ignore); }
        }

        /// <summary>The cards of the last deal fan out to the right.</summary>
        public static VisualTraits Waste
        {
            get { return Style(CardArrangement.StackWaste, EmptyPileCue.Outlined, HorizontalAlignment.Left, VerticalAlignment.Center, ContentFit.FitWidth); }
        }

        /// <summary>Cards lie squared on one another over an outline.</summary>
        public static VisualTraits Reserve
        {
            get { return Style(CardArrangement.StackSquare, EmptyPileCue.Outlined, HorizontalAlignment.Center, VerticalAlignment.Top, ContentFit.Ignore); }
        }

        private static VisualTraits Style(Func<CardPile, LayoutMetrics, Size[]> arrangement, EmptyPileCue emptyCue,
                                          HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, ContentFit contentFit)
        {
            return new VisualTraits
            {
                Arrangement = arrangement,
                EmptyCue = () => emptyCue,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                ContentFit = contentFit
            };
        }
    }
}
