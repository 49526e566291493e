namespace CardPlay.Model.Layout
{
    using System.Diagnostics.Contracts;
    using CardPlay.Model.Primitives;

    /// <summary>
    /// Represents a margin for a rectangular box. 
    /// </summary>
    public struct MarginSize
    {
        /// <summary>
        /// The left margin.
        /// </summary>
        public int Left;

        /// <summary>
        /// The right margin.
        /// </summary>
        public int Right;

        /// <summary>
        /// The top margin.
        /// </summary>
        public int Top;

        /// <summary>
        /// The bottom margin.
        /// </summary>
        public int Bottom;

        /// <summary>
        /// Initializes a new margin rectangle.
        /// </summary>
        /// <param name="size">The width and height of the margin so that Width == Height.</param>
        public MarginSize(int size)
        {
            // One value goes on all four sides, so Width and Height are each twice the size;
            // MarginSize(3) gives a 6 by 6 Size.
            Left = size;
            Top = size;
            Right = size;
            Bottom = size;
        }
        
        /// <summary>
        /// Initializes a new margin.
        /// </summary>
        /// <param name="l">The Left margin.</param>
        /// <param name="t">The Top margin.</param>
        /// <param name="r">The Right margin.</param>
        /// <param name="b">The Bottom margin.</param>
        public MarginSize(int l, int t, int r, int b)
        {
            // Parameters run left, top, right, bottom, which is not the field order; callers must
            // pass them in that order.
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
        }

        /// <summary>
        /// Gets the width of this margin.
        /// </summary>
        /// <value>The width.</value>
        public int Width 
            { 
                get
                {
                    // Both horizontal sides are added; Left 4 and Right 6 give a Width of 10, and
                    // a negative side reduces the total.
                    return Left + Right;
                }
            }

        /// <summary>
        /// Gets the height of this margin.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get
            {
                return Top + Bottom;
            }
        }
        
        /// <summary>
        /// Gets the size of this margin.
        /// </summary>
        /// <value>The size.</value>
        public Size Size
        {
            get
            {
                Contract.Ensures(Contract.Result<Size>() == new Size(Width, Height));
                return new Size(Width, Height);
            }
        }
        
        /// <summary>
        /// Gets an empty margin.
        /// </summary>
        public static MarginSize Empty
        {
            get
            {
                Contract.Ensures(Contract.Result<MarginSize>().Equals(default(MarginSize)));
                // A default struct has all four sides at zero, so Empty equals new MarginSize(0)
                // and has zero Width and Height.
                return default(MarginSize);
            }
        }
    }
}
