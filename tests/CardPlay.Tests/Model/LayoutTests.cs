/*
 * Tests the layout classes with boxes that have fixed minimum sizes. Lay runs the two passes in
 * order: Measure with the available size, then Arrange into the bounds. It passes null as the
 * first argument of each.
 */
using System.Linq;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using Xunit;

namespace CardPlay.Tests.Model
{
    public class LayoutTests
    {
        private static LayoutArea Box(int width, int height)
        {
            return new LayoutArea { MinimumSize = new Size(width, height) };
        }

        private static void Lay(LayoutArea layout, Rectangle bounds)
        {
            layout.Measure(null, bounds.Size);
            layout.Arrange(null, bounds);
        }

        [Fact]
        public void UniformGridGivesEachChildAnEqualCell()
        {
            var grid = new UniformGridLayout { Columns = 2, Rows = 2 };
            var boxes = Enumerable.Range(0, 4).Select(n => grid.Add(Box(30, 40))).ToList();

            Lay(grid, new Rectangle(10, 20, 200, 100));

            // Measured size is two columns of 30 and two rows of 40, so 60 by 80. Arranged in 200
            // by 100, each cell is 100 by 50. The last box, at row 1 and column 1, therefore
            // starts at 10+100, 20+50.
            Assert.Equal(new Size(60, 80), grid.MeasuredSize);
            Assert.Equal(new Rectangle(10, 20, 100, 50), boxes[0].Bounds);
            Assert.Equal(new Rectangle(110, 70, 100, 50), boxes[3].Bounds);
        }

        [Fact]
        public void GridSizesTracksToTheirChildrenAndSharesTheRestByFactor()
        {
            var grid = new GridLayout { Columns = 3, Rows = 1 };
            var boxes = new[] { grid.Add(Box(100, 10)), grid.Add(Box(50, 20)), grid.Add(Box(50, 10)) };
            grid.SetColumnScalingFactors(null, 1, 3);

            Lay(grid, new Rectangle(0, 0, 400, 20));

            // The first column has no factor and takes its child's width of 100. The remaining 300
            // is shared 1:3 between the other columns, giving 75 and 225. Those columns start at
            // 100 and 175.
            Assert.Equal(new Rectangle(0, 0, 100, 20), boxes[0].Bounds);
            Assert.Equal(new Rectangle(100, 0, 75, 20), boxes[1].Bounds);
            Assert.Equal(new Rectangle(175, 0, 225, 20), boxes[2].Bounds);
        }

        [Fact]
        public void SideBySideSpacesChildrenWithinItsLimits()
        {
            var row = new SideBySideLayout { Direction = SpreadDirection.Horizontal, MinimumSpacing = 2, MaximumSpacing = 10 };
            var boxes = Enumerable.Range(0, 3).Select(n => row.Add(Box(20, 30))).ToList();

            Lay(row, new Rectangle(5, 5, 200, 50));

            // Measured width is 3×20 plus two gaps of 10, which is 80. When arranged, the gap
            // stays at MaximumSpacing 10 although 200 is available, so each box starts 30 after
            // the previous one.
            Assert.Equal(new Size(80, 30), row.MeasuredSize);
            Assert.Equal(new[] { 5, 35, 65 }, boxes.Select(box => box.Bounds.X));
            Assert.All(boxes, box => Assert.Equal(20, box.Bounds.Width));
        }
    }
}
