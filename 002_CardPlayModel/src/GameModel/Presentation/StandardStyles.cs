using CardPlay.Model.Layout;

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
            get
            {
                return new VisualTraits
                {
                    Arrangement = CardArrangement.StackTopToBottom,
                    EmptyCue = () => EmptyPileCue.Outlined,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Top,
                    ContentFit = ContentFit.FitHeight
                };
            }
        }

        /// <summary>Cards lie squared on one another over a cue that names the suit to start with.</summary>
        public static VisualTraits Foundation
        {
            get
            {
                return new VisualTraits
                {
                    Arrangement = CardArrangement.StackSquare,
                    EmptyCue = () => EmptyPileCue.Foundation,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Top
                };
            }
        }

        /// <summary>A squared tower of face-down cards.</summary>
        public static VisualTraits Stock
        {
            get
            {
                return new VisualTraits
                {
                    Arrangement = CardArrangement.StackTower,
                    EmptyCue = () => EmptyPileCue.Redeal,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };
            }
        }

        /// <summary>The cards of the last deal fan out to the right.</summary>
        public static VisualTraits Waste
        {
            get
            {
                return new VisualTraits
                {
                    Arrangement = CardArrangement.StackWaste,
                    EmptyCue = () => EmptyPileCue.Outlined,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Center,
                    ContentFit = ContentFit.FitWidth
                };
            }
        }

        /// <summary>Cards lie squared on one another over an outline.</summary>
        public static VisualTraits Reserve
        {
            get
            {
                return new VisualTraits
                {
                    Arrangement = CardArrangement.StackSquare,
                    EmptyCue = () => EmptyPileCue.Outlined,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Top
                };
            }
        }
    }
}
