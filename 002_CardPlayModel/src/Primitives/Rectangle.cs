/*
 * A mutable value type for a rectangle, with value equality, hit testing, overlap testing and
 * union, all treating the right and bottom edges as exclusive. Location and Size read and write
 * the same four fields, so setting one leaves the other unchanged.
 */
using System;

namespace CardPlay.Model.Primitives
{
    /// <summary>
    /// A rectangle in whole units: its top-left corner and its size. Right and Bottom lie just
    /// outside it.
    /// </summary>
    public struct Rectangle
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public Rectangle(Point location, Size size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public static Rectangle Empty
        {
            get { return default(Rectangle); }
        }

        public Point Location
        {
            get { return new Point(X, Y); }
            set { X = value.X; Y = value.Y; }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set { Width = value.Width; Height = value.Height; }
        }

        public int Right { get { return X + Width; } }

        public int Bottom { get { return Y + Height; } }

        /// <summary>
        /// Shifts the rectangle in place; when called on a copy, such as one returned by a
        /// property, it changes only that copy.
        /// </summary>
        public void Offset(int dx, int dy)
        {
            X += dx;
            Y += dy;
        }

        public void Offset(Point offset)
        {
            Offset(offset.X, offset.Y);
        }

        /// <summary>
        /// For Rectangle(0, 0, 10, 5), the point (9, 4) is inside but (10, 4) is not, because Right
        /// is 10.
        /// </summary>
        public bool Contains(Point point)
        {
            return point.X >= X && point.X < Right && point.Y >= Y && point.Y < Bottom;
        }

        public bool IntersectsWith(Rectangle other)
        {
            // The strict comparisons mean rectangles that only share an edge do not intersect: for
            // (0, 0, 10, 10) and (10, 0, 5, 5), the test 10 < 10 is false.
            return other.X < Right && X < other.Right && other.Y < Bottom && Y < other.Bottom;
        }

        /// <summary>
        /// The smallest rectangle that holds both; an empty rectangle still counts by its corner.
        /// </summary>
        public static Rectangle Union(Rectangle a, Rectangle b)
        {
            // For example, (0, 0, 2, 2) and (5, 5, 1, 1) give left 0 and top 0, then width 6 - 0 =
            // 6 and height 6 - 0 = 6.
            var left = Math.Min(a.X, b.X);
            var top = Math.Min(a.Y, b.Y);
            return new Rectangle(left, top, Math.Max(a.Right, b.Right) - left, Math.Max(a.Bottom, b.Bottom) - top);
        }

        public static bool operator ==(Rectangle a, Rectangle b)
        {
            return a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(Rectangle a, Rectangle b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Rectangle && this == (Rectangle)obj;
        }

        public override int GetHashCode()
        {
            // All four fields are mixed into the hash, which keeps it consistent with the equality
            // operator.
            return unchecked(((X * 397 ^ Y) * 397 ^ Width) * 397 ^ Height);
        }

        public override string ToString()
        {
            return string.Format("{{X={0}, Y={1}, Width={2}, Height={3}}}", X, Y, Width, Height);
        }
    }
}
