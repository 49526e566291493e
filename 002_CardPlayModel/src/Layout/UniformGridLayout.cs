using System.Linq;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.Layout
{
    /// <summary>
    /// Represents a layout component where every child is placed in a cell of the grid, and the size of all of the
    /// cells is uniform.
    /// </summary>
    public class UniformGridLayout : GridLayoutBase
    {
        protected override Size OnMeasure(ILayoutContext context, Size availableSize)
        {
            // Available space is shared out evenly: a width of 300 over 3 columns gives each child
            // 100 to measure in.
            var cellSize = CalcCellSize(availableSize);

            // Measure every visible child within the cell size; the resulting cell size is the maximum width and
            // height of any measured child.
            foreach (var site in VisibleChildren)
                site.Measure(context, cellSize);

            var resultCellSize = VisibleChildren.Aggregate(Size.Empty, (result, site) => result.BeyondLowerLimit(site.MeasuredSize));
            // The desired size is the grid of largest cells. Children up to 120 by 80 in a 3 by 2
            // grid ask for 360 by 160.
            return new Size(Columns * resultCellSize.Width, Rows * resultCellSize.Height);
        }

        protected override void OnArrange(ILayoutContext context, Rectangle bounds)
        {
            var cellSize = CalcCellSize(bounds.Size);
            // The whole grid is placed inside the bounds by the content alignment, and the cells
            // are laid out from its top-left corner.
            var layoutStart = new Size(Columns * cellSize.Width, Rows * cellSize.Height).PositionWithin(bounds, HorizontalContentAlignment, VerticalContentAlignment).Location;

            int column = 0, row = 0;
            foreach (var site in Children)
            {
                // Collapsed children are not arranged but still use up their cell, so later
                // children keep their grid positions.
                if (!site.Collapsed)
                    site.Arrange(context, new Rectangle(layoutStart + new Size(column * cellSize.Width, row * cellSize.Height), cellSize));

                // Cells fill row by row, left to right, wrapping to the next row after Columns
                // children.
                if (++column == Columns)
                {
                    column = 0;
                    row++;
                }
            }
        }

        private Size CalcCellSize(Size layoutSize)
        {
            // Zero columns or rows give a zero cell dimension rather than dividing by zero.
            return new Size(
                Columns > 0 ? layoutSize.Width / Columns : 0,
                Rows > 0 ? layoutSize.Height / Rows : 0);
        }
    }
}
