/*
 * A mutable value type for a position, with value equality over X and Y and a way to move it by a
 * Size offset.
 */
namespace CardPlay.Model.Primitives
{
    /// <summary>
    /// A position in whole units.
    /// </summary>
    public struct Point
    {
        public int X { get; set; }
        public int Y { get; set; }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static Point Empty
        {
            get { return default(Point); }
        }

        /// <summary>
        /// Moves the point by the offset's width and height; for example, (3, 4) + Size(10, 2)
        /// gives (13, 6).
        /// </summary>
        public static Point operator +(Point point, Size offset)
        {
            return new Point(point.X + offset.Width, point.Y + offset.Height);
        }

        public static bool operator ==(Point a, Point b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(Point a, Point b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Point && this == (Point)obj;
        }

        public override int GetHashCode()
        {
            // Both coordinates feed the hash, so equal points, which compare by X and Y, always
            // give equal hashes.
            return unchecked(X * 397 ^ Y);
        }

        public override string ToString()
        {
            return string.Format("{{X={0}, Y={1}}}", X, Y);
        }
    }
}
