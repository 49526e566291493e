/*
 * Size helpers for layout: clamping a size between limits and placing a size inside a bounding
 * rectangle by horizontal and vertical alignment. PositionWithin can also widen or heighten the
 * size when an axis is set to stretch.
 */
using System;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.Layout {
    public static class ExtensionsToSize {
        /// <summary>
        /// Max is applied before Min, so when minSize exceeds maxSize the maximum wins. Example:
        /// width 5, min 10, max 8 gives 10 and then 8.
        /// </summary>
        public static Size ConstrainedTo(this Size size, Size minSize, Size maxSize) {
            return new Size(
                Math.Min(Math.Max(minSize.Width, size.Width), maxSize.Width),
                Math.Min(Math.Max(minSize.Height, size.Height), maxSize.Height));
        }

        public static Size BelowUpperLimit(this Size size, Size upperLimit) {
            return new Size(
                Math.Min(upperLimit.Width, size.Width),
                Math.Min(upperLimit.Height, size.Height));
        }

        public static Size BeyondLowerLimit(this Size size, Size lowerLimit) {
            return new Size(
                Math.Max(lowerLimit.Width, size.Width),
                Math.Max(lowerLimit.Height, size.Height));
        }

        /// <summary>
        /// Placement starts at the top-left of bounds; a size larger than bounds on an axis keeps
        /// that edge and overflows past the far side.
        /// </summary>
        public static Rectangle PositionWithin(this Size size,
                                               Rectangle bounds,
                                               HorizontalAlignment horizontalAlignment,
                                               VerticalAlignment verticalAlignment) {
            var position = bounds.Location;
            switch (horizontalAlignment) {
                case HorizontalAlignment.Left:
                    break;
                case HorizontalAlignment.Right:
                    if (size.Width < bounds.Width)
                        position.X = bounds.Right - size.Width;
                    break;
                case HorizontalAlignment.Center:
                    if (size.Width < bounds.Width)
                        position.X += ((bounds.Width - size.Width) / 2);
                    break;
                case HorizontalAlignment.Stretch:
                    // Stretch grows the size to fill bounds but never shrinks a larger one; the
                    // position is left at the left edge.
                    size.Width = Math.Max(size.Width, bounds.Width);
                    break;
            }

            switch (verticalAlignment) {
                case VerticalAlignment.Top:
                    break;
                case VerticalAlignment.Bottom:
                    if (size.Height < bounds.Height)
                        position.Y = bounds.Bottom - size.Height;
                    break;
                case VerticalAlignment.Center:
                    if (size.Height < bounds.Height)
                        position.Y += ((bounds.Height - size.Height) / 2);
                    
                    break;
                case VerticalAlignment.Stretch:
                    // Same rule as horizontal stretch: height becomes at least the bounds height,
                    // and Y stays at the top.
                    size.Height = Math.Max(size.Height, bounds.Height);
                    break;
            }

            return new Rectangle(position, size);
        }
    }
}
