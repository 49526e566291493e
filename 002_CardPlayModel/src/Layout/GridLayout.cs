/*
 * Grid layout that first measures its visible children, then takes column widths and row heights
 * from the base axis layouts. Columns and rows that have a scaling factor are then resized to
 * absorb the difference from the available size. OnMeasure stores the resulting arrays, and
 * OnArrange reads them to place children row by row, so a measure pass has to come before
 * arrangement.
 */
namespace CardPlay.Model.Layout
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Primitives;

    public class GridLayout : GridLayoutBase
    {
        /// <summary>
        /// Keyed by column index. Columns without an entry keep their measured width during
        /// scaling.
        /// </summary>
        private readonly Dictionary<int, double> _horzScalingFactors;
        private readonly Dictionary<int, double> _vertScalingFactors;

        private int[] _columnWidths;
        private int[] _rowHeights;

        public GridLayout()
        {
            _horzScalingFactors = new Dictionary<int, double>();
            _vertScalingFactors = new Dictionary<int, double>();
        }

        public double? GetColumnScalingFactor(int column)
        {
            if (!_horzScalingFactors.ContainsKey(column))
            {
                return null;
            }

            return _horzScalingFactors[column];
        }

        public void SetColumnScalingFactors(params double?[] list)
        {
            // Values beyond Columns are ignored, and a null entry clears that column's factor.
            for (var i = 0; i < Math.Min(list.Length, Columns); i++)
            {
                SetColumnScalingFactor(i, list[i]);
            }
        }

        public void SetColumnScalingFactor(int column, double? scalingFactor)
        {
            // A null factor removes the entry, so the column falls back to its measured width.
            if (!scalingFactor.HasValue)
            {
                _horzScalingFactors.Remove(column);
            }
            else
            {
                _horzScalingFactors[column] = scalingFactor.Value;
            }
        }

        public double? GetRowScalingFactor(int row)
        {
            if (!_vertScalingFactors.ContainsKey(row))
            {
                return null;
            }

            return _vertScalingFactors[row];
        }

        public void SetRowScalingFactors(params double?[] list)
        {
            for (var i = 0; i < Math.Min(list.Length, Rows); i++)
            {
                SetRowScalingFactor(i, list[i]);
            }
        }

        public void SetRowScalingFactor(int row, double? scalingFactor)
        {
            if (!scalingFactor.HasValue)
            {
                _vertScalingFactors.Remove(row);
            }
            else
            {
                _vertScalingFactors[row] = scalingFactor.Value;
            }
        }

        protected override Size OnMeasure(ILayoutContext context, Size availableSize)
        {
            var baseSize = base.OnMeasure(context, availableSize);
            // With no columns or rows, the base size is returned and the stored width and height
            // arrays are left unchanged.
            if (Columns == 0 || Rows == 0)
            {
                return baseSize;
            }

            foreach (var child in VisibleChildren)
            {
                child.Measure(context, availableSize);
            }

            _columnWidths = HorizontalAxisLayout;
            _rowHeights = VerticalAxisLayout;
            // Children are measured before the axis layouts are read, and scaling then rewrites
            // the scaled entries for the available size.
            ApplyScaling(availableSize);

            return new Size(_columnWidths.Sum(), _rowHeights.Sum());
        }

        protected override void OnArrange(ILayoutContext context, Rectangle bounds)
        {
            if (Columns == 0 || Rows == 0)
            {
                return;
            }

            var contentBounds = new Size(_columnWidths.Sum(), _rowHeights.Sum());
            // The content may be smaller or larger than bounds, so its origin comes from the
            // content alignments.
            var contentOrigin = contentBounds.PositionWithin(bounds, HorizontalContentAlignment, VerticalContentAlignment).Location;

            var col = 0;
            var row = 0;

            // Children fill cells left to right in their list order. A collapsed child is not
            // arranged but still uses up its cell, leaving a gap.
            foreach (var child in Children)
            {
                if (!child.Collapsed)
                {
                    var childBounds = CalcCellBounds(contentOrigin, col, row);
                    child.Arrange(context, childBounds);
                }

                if (++col == Columns)
                {
                    col = 0;
                    row++;
                }
            }
        }

        /// <summary>
        /// Worked example: widths [100,50,50], factors {1:1, 2:3}, available width 400. The total
        /// is 200 and the scalable width is 100. The fixed part is 200-100=100, so 400-100=300 is
        /// shared out: column 1 gets 300*1/4=75 and column 2 gets 300*3/4=225. Integer truncation
        /// can leave the sum a little short of the target.
        /// </summary>
        private void ApplyScaling(Size bounds)
        {
            var totalRequired = new Size(_columnWidths.Sum(), _rowHeights.Sum());
            if (bounds.Width != totalRequired.Width)
            {
                // If the scaled columns measured zero in total, no scaling is applied.
                var scalableWidth = _horzScalingFactors.Keys.Select(n => _columnWidths[n]).Sum();
                if (scalableWidth > 0)
                {
                    var scalableFactors = _horzScalingFactors.Values.Sum();
                    // Fixed columns keep their width. If they alone exceed the available width,
                    // the scaled columns get 0.
                    scalableWidth = Math.Max(0, bounds.Width - (totalRequired.Width - scalableWidth));
                    foreach (var factor in _horzScalingFactors)
                    {
                        _columnWidths[factor.Key] = (int)((scalableWidth * factor.Value) / scalableFactors);
                    }
                }
            }

            if (bounds.Height != totalRequired.Height)
            {
                var scalableHeight = _vertScalingFactors.Keys.Select(n => _rowHeights[n]).Sum();
                if (scalableHeight > 0)
                {
                    var scalableFactors = _vertScalingFactors.Values.Sum();
                    scalableHeight = Math.Max(0, bounds.Height - (totalRequired.Height - scalableHeight));
                    foreach (var factor in _vertScalingFactors)
                    {
                        _rowHeights[factor.Key] = (int)((scalableHeight * factor.Value) / scalableFactors);
                    }
                }
            }
        }

        /// <summary>
        /// The cell's x is origin.X plus the widths of the preceding columns; for example, column 2
        /// starts at origin.X + w0 + w1.
        /// </summary>
        private Rectangle CalcCellBounds(Point origin, int col, int row)
        {
            if (_columnWidths != null && _rowHeights != null)
            {
                return new Rectangle
                           (
                               origin.X + _columnWidths.Take(col).Sum(),
                               origin.Y + _rowHeights.Take(row).Sum(),
                               _columnWidths[col],
                               _rowHeights[row]
                           );
            }

            // Without measured arrays, the cell is a zero-size rectangle at the content origin.
            return new Rectangle(origin, Size.Empty);
        }
    }
}
