using System;
using System.Linq;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.Layout
{
    /// <summary>
    /// A composite whose children fill a grid of Columns by Rows, row by row.
    /// </summary>
    public class GridLayoutBase : CompositeLayout
    {
        public int Columns { get; set; }

        public int Rows { get; set; }

        /// <summary>The widest measured child of each column; collapsed children count as zero.</summary>
        protected int[] HorizontalAxisLayout
        {
            get { return Largest(Columns, cell => cell % Columns, size => size.Width); }
        }

        /// <summary>The tallest measured child of each row; collapsed children count as zero.</summary>
        protected int[] VerticalAxisLayout
        {
            get { return Largest(Rows, cell => cell / Columns, size => size.Height); }
        }

        private int[] Largest(int tracks, Func<int, int> trackOfCell, Func<Size, int> extent)
        {
            var largest = new int[tracks];
            var cells = Children.Take(Columns * Rows).ToList();
            for (var cell = 0; cell < cells.Count; cell++)
                if (!cells[cell].Collapsed)
                    largest[trackOfCell(cell)] = Math.Max(largest[trackOfCell(cell)], extent(cells[cell].MeasuredSize));
            return largest;
        }
    }
}
