/*
 * A layout element that measures and arranges itself in two passes, with a margin, size limits and
 * a collapse flag. Measure takes the margin off the available space, asks OnMeasure for a content
 * size, then adds the margin back and clamps the total. Arrange stores the full bounds and gives
 * OnArrange the rectangle inset by the margin. Subclasses override OnMeasure and OnArrange, while
 * the base measures to an empty size and arranges nothing. A collapsed area skips both passes, so
 * MeasuredSize and Bounds keep their earlier values.
 */
using System;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.Layout
{
    public class LayoutArea : ILayoutSite
    {
        private Rectangle _bounds = Rectangle.Empty;
        private MarginSize _margin = MarginSize.Empty;

        public LayoutArea()
        {
            // No upper bound applies in practice until a caller sets MaximumSize.
            MaximumSize = new Size( Int32.MaxValue, Int32.MaxValue );
        }

        public MarginSize Margin
        {
            get { return _margin; }
            set { _margin = value; }
        }

        public ILayoutSite Parent
        {
            get;
            set;
        }

        public Rectangle Bounds
        {
            get { return _bounds; }
            set { _bounds = value;}
        }

        public Size MeasuredSize
        {
            get;
            protected set;
        }

        public Size MinimumSize
        {
            get;
            set;
        }

        public Size MaximumSize
        {
            get;
            set;
        }

        public void Measure( ILayoutContext context, Size availableSize )
        {
            if ( Collapsed ) return;
            // Taking off the margin first means OnMeasure sees only the content space. The lower
            // limit stops a margin larger than the available space from giving a negative size.
            var size = (availableSize - Margin.Size).BeyondLowerLimit(Size.Empty);
            // MinimumSize and MaximumSize apply to the size with the margin included.
            MeasuredSize = (OnMeasure(context, size) + Margin.Size).ConstrainedTo(MinimumSize, MaximumSize);
        }

        public void Arrange( ILayoutContext context, Rectangle bounds )
        {
            if ( Collapsed ) return;
            Bounds = bounds;
            var innerBounds = Bounds;
            // The inner rectangle starts as a copy of the full bounds, is shrunk by the margin
            // size, and is then shifted right and down by the left and top margins.
            innerBounds.Size = (Bounds.Size - Margin.Size).BeyondLowerLimit(Size.Empty);
            innerBounds.Offset(Margin.Left, Margin.Top);
            OnArrange(context, innerBounds);
        }

        protected virtual Size OnMeasure( ILayoutContext context, Size availableSize )
        {
            return Size.Empty;
        }

        protected virtual void OnArrange( ILayoutContext context, Rectangle bounds )
        {
            // empty
        }

        public Point Location
        {
            get { return Bounds.Location; }
            // Location and Size write straight to the stored field rather than going through the
            // Bounds setter.
            set { _bounds.Location = value; }
        }

        public Size Size
        {
            get { return Bounds.Size; }
            set { _bounds.Size = value; }
        }

        public bool Collapsed
        {
            get; set;
        }
    }
}
