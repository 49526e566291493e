/*
 * Lays out visible child sites in a single row or column, with the gaps between neighbours held
 * between a minimum and a maximum spacing. OnMeasure measures each visible child with the room
 * left after the minimum gaps, then sums the children along the spread axis to get a size range
 * from "children plus minimum gaps" to "children plus maximum gaps". OnArrange reuses each child's
 * MeasuredSize, so it relies on a Measure pass having run first. It picks one common gap, aligns
 * the whole run and places the children in order.
 */
using System;
using System.Linq;

namespace CardPlay.Model.Layout
{
    public class SideBySideLayout : CompositeLayout
    {
        int _minimumSpacing;
        /// <summary>
        /// The spacing range starts at 0 to 10 pixels of gap.
        /// </summary>
        int _maximumSpacing = 10;

        public SpreadDirection Direction { get; set; }

        public int MinimumSpacing
        {
            get
            {
                return _minimumSpacing;
            }
            set
            {
                // A minimum above the current maximum is rejected, so to raise both past 10, set
                // MaximumSpacing first.
                Guard.Against<ArgumentOutOfRangeException>(value > MaximumSpacing, "value");
                _minimumSpacing = value;
            }
        }

        public int MaximumSpacing
        {
            get
            {
                return _maximumSpacing;
            }
            set
            {
                // A maximum below the current minimum is rejected, so to lower both, set
                // MinimumSpacing first.
                Guard.Against<ArgumentOutOfRangeException>(value < MinimumSpacing, "value");
                _maximumSpacing = value;
            }
        }

        /// <summary>
        /// Sets the <see cref="MeasuredSize" /> property, which is the size this <see cref="ILayoutSite" /> wants to be, given
        /// the sized it's been offered by it's parent. This size will always be offered back on the subsequent call to
        /// <see cref="Arrange" /> - That is, no size negotiations are done here.
        /// </summary>
        /// <param name="availableSize">The size available to this <see cref="ILayoutSite" />.</param>
        protected override Primitives.Size OnMeasure(ILayoutContext context, Primitives.Size availableSize)
        {
            if (Collapsed || !Children.Any())
                return Primitives.Size.Empty;

            // Four visible piles give three gaps.
            var gapCount = VisibleChildren.Count() - 1;

            var offered = availableSize;
            var min = Primitives.Size.Empty;
            var max = Primitives.Size.Empty;

            switch (Direction)
            {
                case SpreadDirection.Horizontal:
                    // Each child is offered the whole remaining width, not a share of it. For
                    // example, 400 wide with three gaps of minimum 5 offers 385 to every child.
                    offered.Width = Math.Max(0, offered.Width - (gapCount * MinimumSpacing));

                    foreach (var site in VisibleChildren)
                    {
                        site.Measure(context, offered);
                        min.Width += site.MeasuredSize.Width;
                        max.Height = Math.Max(max.Height, site.MeasuredSize.Height);
                    }

                    // For four children 80 wide each with spacing 0 to 10, the range runs from 320
                    // to 350 wide, and both ends take the tallest child's height.
                    max.Width = min.Width + gapCount * MaximumSpacing;
                    min = new Primitives.Size(min.Width + gapCount * MinimumSpacing, max.Height);
                    break;

                case SpreadDirection.Vertical:
                    offered.Height = Math.Max(0, offered.Height - (gapCount * MinimumSpacing));

                    foreach (var site in VisibleChildren)
                    {
                        site.Measure(context, offered);
                        min.Height += site.MeasuredSize.Height;
                        max.Width = Math.Max(max.Width, site.MeasuredSize.Width);
                    }

                    max.Height = min.Height + gapCount * MaximumSpacing;
                    min = new Primitives.Size(max.Width, min.Height + gapCount * MinimumSpacing);
                    break;
            }

            // The size returned is the offered size bounded by the range just computed.
            return availableSize.ConstrainedTo(min, max);
        }

        /// <summary>
        /// Performs the final <see cref="Bounds" /> for this <see cref="ILayoutSite" />.
        /// </summary>
        /// <param name="bounds">The mandated <see cref="Bounds" /> for this <see cref="ILayoutSite" />.</param>
        protected override void OnArrange(ILayoutContext context, Primitives.Rectangle bounds)
        {
            if (!Children.Any())
                return;

            // Only the component along the spread axis is used from this sum; the cross-axis
            // component is replaced just below.
            var combinedSize = VisibleChildren.Aggregate(Primitives.Size.Empty, (result, site) => result + site.MeasuredSize);
            var gapCount = VisibleChildren.Count() - 1;

            switch (Direction)
            {
                case SpreadDirection.Horizontal:
                    {
                        // The leftover width is shared evenly across the gaps, then limited to the
                        // spacing range. With bounds 360, children 320 and three gaps, 40 / 3
                        // exceeds 10, so the gap is 10. A single child needs no gap.
                        var spacing = gapCount > 0 ? Math.Min(Math.Max(MinimumSpacing, (bounds.Width - combinedSize.Width) / gapCount), MaximumSpacing) : 0;
                        combinedSize.Width += spacing * gapCount;
                        // The cross-axis extent comes from this site's own Bounds, so every child
                        // spans its full height.
                        combinedSize.Height = Bounds.Height;

                        // The total run is aligned within the bounds, and its top-left corner
                        // becomes the first child's position.
                        var start = combinedSize.PositionWithin(bounds, HorizontalContentAlignment, VerticalContentAlignment).Location;

                        foreach (var site in VisibleChildren)
                        {
                            var childWidth = site.MeasuredSize.Width;

                            site.Arrange(context, new Primitives.Rectangle(start.X, start.Y, childWidth, Bounds.Height));

                            // Advances past the child and one common gap.
                            start.X += childWidth + spacing;
                        }
                    }

                    break;

                case SpreadDirection.Vertical:
                    {
                        // Mirrors the horizontal case with the axes swapped, taking the available
                        // height from Bounds.
                        var spacing = gapCount > 0 ? Math.Min(Math.Max(MinimumSpacing, (Bounds.Height - combinedSize.Height) / gapCount), MaximumSpacing) : 0;
                        combinedSize.Width = Bounds.Width;
                        combinedSize.Height += spacing * gapCount;

                        var start = combinedSize.PositionWithin(Bounds, HorizontalContentAlignment, VerticalContentAlignment).Location;

                        foreach (var site in VisibleChildren)
                        {
                            var childHeight = site.MeasuredSize.Height;

                            site.Arrange(context, new Primitives.Rectangle(start.X, start.Y, Bounds.Width, childHeight));

                            start.Y += childHeight + spacing;
                        }
                    }

                    break;
            }
        }
    }
}
