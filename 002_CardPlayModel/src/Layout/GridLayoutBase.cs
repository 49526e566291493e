using System;
using System.Linq;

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
            get
            {
                var widths = new int[Columns];
                var cells = Children.Take(Columns * Rows).ToList();
                for (var i = 0; i < cells.Count; i++)
                    if (!cells[i].Collapsed)
                        widths[i % Columns] = Math.Max(widths[i % Columns], cells[i].MeasuredSize.Width);
                return widths;
            }
        }

        /// <summary>The tallest measured child of each row; collapsed children count as zero.</summary>
        protected int[] VerticalAxisLayout
        {
            get
            {
                var heights = new int[Rows];
                var cells = Children.Take(Columns * Rows).ToList();
                for (var i = 0; i < cells.Count; i++)
                    if (!cells[i].Collapsed)
                        heights[i / Columns] = Math.Max(heights[i / Columns], cells[i].MeasuredSize.Height);
                return heights;
            }
        }
    }
}
