using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using static CardPlay.Model.Guard;

namespace CardPlay.DemoPack.Games.PyramidVariants
{
    /// <summary>
    /// An experimental class that supports arrays in the shape of a triangle.
    /// Elements are stored in an underlying array.
    /// </summary>
    public class TriangularArray
    {
        /// <summary>
        /// Creates an instance of the triangular array of a given number of rows.
        /// </summary>
        /// <param name="height">The number of rows.</param>
        public TriangularArray(int height)
        {
            // A height of zero or less throws ArgumentOutOfRangeException.
            Against<System.ArgumentOutOfRangeException>(height <= 0, "height");
            Height = height;
        }

        /// <summary>
        /// Gets the number of rows or height of the triangle.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// Gets a count of number of elements...
        /// </summary>
        public int Count { get { return IndexFromRow(Height); } }

        /// <summary>
        /// Gets the row number given an index into the array.
        /// </summary>
        /// <param name="index">An index from 0 to Count - 1.</param>
        /// <returns></returns>
        public int RowFromIndex(int index)
        {
            // Searches from the bottom row upward and returns the first row whose start index is
            // at or below index. For example, index 4 gives row 2, which starts at 3. A negative
            // index gives -1.
            return index < 0 ? -1 : Enumerable.Range(0, Height).Select(row => Height - row).
                FirstOrDefault(row => index >= IndexFromRow(row));
        }

        /// <summary>
        /// Gets the indexes of all cards that support the card at a given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Index that can be used in this[index], or empty.</returns>
        public IEnumerable<int> ParentIndicesOf(int index)
        {
            // The apex at index 0 rests on nothing.
            if (index == 0)
                yield break;
            
            var row = RowFromIndex(index);
            var startOfRow = IndexFromRow(row);

            // Account for left-most adjacent pile...
            if (index > startOfRow)
            {
                // The upper-left neighbour sits one row earlier and one column left. For example,
                // index 4 (row 2, column 1) gives 4 - 2 - 1 = 1.
                yield return index - row - 1;
            }

            // The last entry in a row has no upper-right neighbour, because the row above is one
            // shorter.
            if (index >= startOfRow + row)
                yield break;

            // The upper-right neighbour has the same column in the row above. For example, index 4
            // gives 4 - 2 = 2.
            yield return index - row;
        }

        public IEnumerable<int> ChildIndicesOf(int index)
        {
            var row = RowFromIndex(index);
            // The bottom row has no children.
            if (row + 1 == Height)
                return new int[0];

            // The children are the same column and the next column in the row below. For example,
            // index 1 (row 1, column 0) gives 3 and 4.
            var first = IndexFromRow(row+1) + index - IndexFromRow(row);
            return new[]{ first, first+1 };
        }

        /// <summary>
        /// Gets the index of the card at the first position in the row.
        /// </summary>
        /// <param name="row">Zero-origin row number.</param>
        /// <returns>Index of first card in the row.</returns>
        /// <remarks>The sum of all integers from 1 to R is R * (R + 1) / 2, which hence
        /// determines the index of the first item in the row (when each row has one more 
        /// item than the preceding row).</remarks>
        public static int IndexFromRow(int row)
        {
            // Row 3 starts at 3*4/2 = 6.
            return row*(row + 1)/2;
        }

        /// <summary>
        /// Gets the index of the card at a given row and column.
        /// </summary>
        /// <param name="row">Zero-origin row number.</param>
        /// <param name="column">Zero-origin column number.</param>
        /// <returns>Index of card at row and column.</returns>
        public static int IndexFromRowColumn(int row, int column)
        {
            // The column is not checked against the row's length, which is row + 1.
            return IndexFromRow(row) + column;
        }
    }

    /// <summary>
    /// A triangular array in which elements are strongly typed.
    /// </summary>
    /// <typeparam name="T">The type of data in each location in the array.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class TriangularArray<T> : TriangularArray, IEnumerable<T>
    {
        private readonly T[] _elements;

        /// <summary>
        /// Creates and sets up an instance of a strongly-typed instance,
        /// given the number of rows.
        /// </summary>
        /// <param name="height">The number of rows.</param>
        public TriangularArray(int height) : base(height)
        {
            // The backing array is sized once from Height and never resized.
            _elements = new T[this.Count];
        }

        public int IndexWhere(System.Predicate<T> condition)
        {
            for (int x = 0; x < _elements.Length; x++)
            {
                // Returns the first matching index, or -1 if none matches.
                if (condition(_elements[x])) { return x; }
            }

            return -1;
        }

        /// <summary>
        /// Gets or sets an element at a given index in the array.
        /// </summary>
        /// <param name="index">Location in array.</param>
        /// <returns>Element at that location.</returns>
        public T this[int index]
        {
            get { return _elements[index]; }
            set { _elements[index] = value; }
        }

        ///<summary>Gets or sets an element at a location defined by the row and column (both 0-origin).</summary>
        public T this[int row, int column]
        {
            get { return _elements[IndexFromRowColumn(row, column)]; }
            set { _elements[IndexFromRowColumn(row, column)] = value; }
        }

        ///<summary>Return enumerator over the strongly-typed elements of the collection.</summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _elements.Cast<T>().GetEnumerator();
        }

        ///<summary>Return enumerator over the non-typed elements of the collection.</summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _elements.GetEnumerator();
        }
    }
}
