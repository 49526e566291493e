using System;
using CardPlay.Model.Layout;
using Size = CardPlay.Model.Primitives.Size;

namespace CardPlay.Model.GameModel.Presentation
{
    /// <summary>Defines the various types of pile sites that an instance of <see cref="IPresentationContext"/> can create.</summary>
    public enum SiteType
    {
        /// <summary>No specific instance type.</summary>
        None,

        /// <summary>An instance of a designated type.</summary>
        Outlined,

        /// <summary>An instance of a designated type.</summary>
        Foundation,

        /// <summary>An instance of a designated type.</summary>
        Redeal,

        /// <summary>An instance of a designated type.</summary>
        NoRedeal,

        /// <summary>An instance of a designated type.</summary>
        CardSite
    }

    /// <summary>Defines the cue type to use for empty card piles.</summary>
    public enum EmptyPileCue
    {
        /// <summary>No cue. Applies to spacer piles.</summary>
        None,

        /// <summary>Outlined cue type. Typically represents a blank site for a single card of any value.</summary>
        Outlined,

        /// <summary>Provides an outlined cue with a label showing the suit whose Aces must be placed in that pile.</summary>
        Foundation,

        /// <summary>Placeholder indicating a redeal is available from this pile.</summary>
        Redeal,

        /// <summary>Indicates that a pile is intentionally empty and should not be filled until all piles can be filled with a card, and a cue that indicates when the use of this pile is restricted.</summary>
        NoRedeal,

        /// <summary>Indicates a location in which a card can be played.</summary>
        CardSite
    }

    /// <summary>Defines the various flags that serve as indicators of how to fit content into its container.</summary>
    [Flags]
    public enum ContentFit
    {
        /// <summary>Ignore content when fitting its container.</summary>
        Ignore = 0x0,

        /// <summary>Fit to the width of the content container an proportionally resize the content height to maintain aspect ratio.</summary>
        FitWidth = 0x01,

        /// <summary>Fit to the height of the content container an proportionally resize the content width to maintain aspect ratio.</summary>
        FitHeight = 0x02,

        /// <summary>Fit the content within the given content containing.</summary>
        FitBounds = FitWidth | FitHeight
    }

    /// <summary>Represents a collection of design constraint values and implementation points for a specific type of visual representation of a card pile.</summary>
    /// <remarks>
    /// <para>
    /// <c>VisualTraits</c> encapsulate the design constraint information for arranging cards within a particular type of card
    /// pile, and also encapsulates the implementation for the visual design of such a pile. In terms of design constraints, this means
    /// properties like margins/minimum sizes, arrangement rules for cards, base (empty state) cue information, and which situations
    /// merit the pile visual shift to a peeking stgate rather than actively supporting the play.
    /// </para>
    /// <para>
    /// <c>VisualTraits</c> serve as a configuration and template for the concrete visual to which this configuration is applied 
    /// in how little work the specific visual for a pile must provide. In other words, the concrete visual for a pile instance 
    /// with a given set of traits, needs only to render the necessary cue for an empty pile (there are a set of standard
    /// values that can also be applied at once initialization time), and handle the shifts to the peeking state as necessary.
    /// In all other circumstances, card put into the pile, and can be located based on the visual traits. Card models also
    /// provide states which can be used to determine shifts to the peeking state which also avoids any special work needed
    /// in the concrete visual pile class.
    /// </para>
    /// <note type="implement">
    /// Note that a given specific design implementation must often use different visual designs for the concrete pile class
    /// in order to handle the differences in animation and rendering that may result between various deployment platforms. In 
    /// this case, the interior design of the specific visual class should conform to whichever set of animation peculiarities
    /// necessitate that approach, while remaining generally equivalent to the specification set by the <c>VisualTraits</c>.
    /// The ability to create similar visual experiences between disparate platforms while taking advantage their unique aspects
    /// is the reason that patterns such as these are used.
    /// </note>
    /// </remarks>
    public struct VisualTraits
    {
        /// <summary>Gets the cue type to use for this type of pile whens empty.</summary>
        ///
        /// <value>The empty <see cref="CardPlay.Model.GameModel.Presentation.EmptyPileCue" /> to use for this pile type.</value>
        public Func<EmptyPileCue> EmptyCue;

        /// <summary>Gets the user card arrangement for the specified pile under the specified layout context.</summary>
        /// <param name="pile">The pile instance.</param>
        /// <param name="context">The layout context.</param>
        /// <returns>A collection of <see cref="Size" /> instances indicating position offsets for each <see cref="Card" /> in the arrangement.</returns>
        public Func<CardPile, LayoutMetrics, Size[]> Arrangement;

        /// <summary>Performs the appropriate action for a <see cref="BaseCues" /> update, specific to the types of cues associated with this visual.</summary>
        /// <value>The update method that performs the appropriate display options for the given base cue.</value>
        public Action<CardPile, BaseCues> UpdateBaseCues;

        /// <summary>Gets the horizontal alignment within the measured layout.</summary>
        /// <value>A value indicating the content's horizontal alignment within the layout.</value>
        public HorizontalAlignment HorizontalAlignment;

        /// <summary>Gets the vertical alignment within the measured layout.</summary>
        /// <value>A value indicating the content's vertical alignment within the layout.</value>
        public VerticalAlignment VerticalAlignment;

        /// <summary>Gets the minimum size of the desired pile.</summary>
        /// <value>The minimum size of this type of pile.</value>
        public Size MinimumSize;

        /// <summary>Gets a value that describes how to scale the content to fit the visual bounds of the rendered object when <c>Stretch</c> is not <c>None</c>.</summary>
        /// <value>A value indicating how to scale content within the bounds of its parent container.</value>
        public ContentFit ContentFit;
    }

    /// <summary>Defines the public interface contract for a delegate that creates the visual portion of a logical view in a presentation context.</summary>
    public interface IPresentationContext
    {
        /// <summary>Gets the layout metrics that are referenced by the current template.</summary>
        /// <value>The current set of <see cref="LayoutMetrics" />.</value>
        LayoutMetrics Metrics { get; }

        /// <summary>Factory method that defines the context responsible for creating an instance of a visual card pile as specified by the given traits.</summary>
        /// <param name="name">The name of the pile being created.</param>
        /// <param name="traits">The <see cref="VisualTraits" /> describing the visual instance to create.</param>
        ///
        /// <returns>An <see cref="ILayoutSite" />.</returns>
        ILayoutSite CreatePileVisual(string name, VisualTraits traits);
    }
}
