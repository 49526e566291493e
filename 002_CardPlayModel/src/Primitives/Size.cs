/*
 * A mutable value type for a width and height, with component-wise addition and subtraction and
 * value equality.
 */
namespace CardPlay.Model.Primitives
{
    /// <summary>
    /// A width and height in whole units, used for layout measures and offsets.
    /// </summary>
    public struct Size
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public static Size Empty
        {
            get { return default(Size); }
        }

        /// <summary>
        /// Adds width to width and height to height; for example, (10, 4) + (2, 3) gives (12, 7).
        /// </summary>
        public static Size operator +(Size a, Size b)
        {
            return new Size(a.Width + b.Width, a.Height + b.Height);
        }

        public static Size operator -(Size a, Size b)
        {
            // Nothing is clamped, so a larger right operand gives negative parts: (2, 3) - (5, 1)
            // gives (-3, 2).
            return new Size(a.Width - b.Width, a.Height - b.Height);
        }

        public static bool operator ==(Size a, Size b)
        {
            return a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(Size a, Size b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Size && this == (Size)obj;
        }

        public override int GetHashCode()
        {
            // Both parts feed the hash, so sizes that compare equal always hash equally.
            return unchecked(Width * 397 ^ Height);
        }

        public override string ToString()
        {
            return string.Format("{{Width={0}, Height={1}}}", Width, Height);
        }
    }
}
