namespace CardPlay.Model.Layout
{
    /// <summary>Describes the allowable alignments within the content rendered by a layout.</summary>
    public enum HorizontalAlignment
    {
        /// <summary>Content that is hosted in the layout should align to the left of the layout.</summary>
        Left,

        /// <summary>Content that is hosted in the layout should align in the center of the layout.</summary>
        Center,

        /// <summary>Content that is hosted in the layout should align to the right of the layout.</summary>
        Right,

        /// <summary>Content that is hosted in the layout should stretch to fill the horizontal bounds of the layout.</summary>
        Stretch
    }

    /// <summary>Describes the allowable alignments within the content rendered by a layout.</summary>
    public enum VerticalAlignment
    {
        /// <summary>Content that is hosted in the layout should align to the top of the layout.</summary>
        Top,

        /// <summary>Content that is hosted in the layout should align to the center of the layout.</summary>
        Center,

        /// <summary>Content that is hosted in the layout should align to the bottom of the layout.</summary>
        Bottom,

        /// <summary>Content that is hosted in the layout should stretch to fill the vertical bounds of the layout.</summary>
        Stretch
    }

    /// <summary>Describes the direction in which side-by-side layouts should be arranged.</summary>
    public enum SpreadDirection
    {
        /// <summary>Side-by-side layouts are arranged horizontally.</summary>
        Horizontal,

        /// <summary>Side-by-side layouts are arranged vertically.</summary>
        Vertical
    }

    /// <summary>Defines a layout participant either as either a constituent of a layout or a layout resource.</summary>
    public interface ILayoutSite
    {
        /// <summary>Gets or sets the parent <see cref="ILayoutSite"/> for this instance, if any.</summary>
        /// <value>The parent.</value>
        ILayoutSite Parent { get; set; }
        
        /// <summary>
        /// Sets the <see cref="MeasuredSize" /> proeprty, which is the size this <see cref="ILayoutSite" /> wants to be, given
        /// the sized it's been offered by it's parent. This size will always be offered back on the subsequent call to <see cref="Arrange" /> - That is, no size negotiations are done here.
        /// </summary>
        /// <param name="context">The layout context.</param>
        /// <param name="availableSize">The size available to this <see cref="ILayoutSite" />.</param>
        void Measure(ILayoutContext context, Primitives.Size availableSize);

        /// <summary>Performs the final <see cref="Bounds" /> for this <see cref="ILayoutSite" />.</summary>
        /// <param name="context">The layout context.</param>
        /// <param name="bounds">The mandated <see cref="Bounds" /> for this <see cref="ILayoutSite" />.</param>
        void Arrange(ILayoutContext context, Primitives.Rectangle bounds);

        /// <summary>Gets the last size this <see cref="ILayoutSite" /> has been measured at.</summary>
        /// <value>The size.</value>
        Primitives.Size MeasuredSize { get; }

        /// <summary>Gets the <see cref="ILayoutSite" /> object's last arranged position size.</summary>
        /// <value>The <see cref="Rectangle" /> describing the width, height, and offset from layout origin of this instance.</value>
        Primitives.Rectangle Bounds { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance is collapsed.</summary>
        /// <value><c>true</c> if collapsed, <c>false</c> if visible.</value>
        bool Collapsed { get; set; }

        /// <summary>Gets the minimum size permitted for this <see cref="ILayoutSite" />.</summary>
        /// <value>The minimum size.</value>
        Primitives.Size MinimumSize { get; }

        /// <summary>Gets the maximum size as an upper bound that this <see cref="ILayoutSite" /> will be sized to.</summary>
        /// <value>The maximum size.</value>
        Primitives.Size MaximumSize { get; }
    }
}
