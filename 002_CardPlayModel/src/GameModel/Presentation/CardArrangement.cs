using System;
using System.Diagnostics.Contracts;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.GameModel.Presentation
{
    /// <summary>
    /// Provides static methods that compute arrangements of cards within a CardPile.
    /// </summary>
    public static class CardArrangement
    {
        /// <summary>
        /// Computes the staggered arrangement of cards in a "tower" or "waste" pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackTower(CardPile pile, LayoutMetrics metrics)
        {
            Guard.Against<ArgumentNullException>(pile == null, "pile");

            Size stackingOffsetInCards = new Size(2, 1);

            Size[] points = new Size[pile.Count];
            // Starting at 1 leaves card 0 at the default (0,0), which is the origin for every
            // later offset. An empty or one-card pile gives an array with zero or one element and
            // the loop does not run.
            for (int i = 1; i < pile.Count; i++)
            {
                // Every tenth card moves the block by (2,1) relative to the card before it, and
                // every other card shares the previous card's offset. Example: cards 0 to 9 sit at
                // (0,0), cards 10 to 19 at (2,1), and card 20 at (4,2).
                Size offsetCorrection = ((i % 10 == 0) ? stackingOffsetInCards : Size.Empty);
                points[i] = points[i - 1] + offsetCorrection;
            }

            return points;
        }

        /// <summary>
        /// Computes the stepped arrangement of cards in a "waste" pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackWaste(CardPile pile, LayoutMetrics metrics)
        {
            // Cards 1 through StackLimit keep the block offsets from StackTower, and only the
            // cards after that step out from the previous card. Each of those steps also moves
            // down 1 unit. Example: with StackLimit 3 and a face-up width of 12, cards 0 to 3 stay
            // at (0,0), card 4 sits at (12,1) and card 5 at (24,2).
            return SetStackedCardPlacement(
                StackTower(pile, metrics),
                pile,
                pile.StackLimit + 1,
                new Size(metrics.StackingOffsetOnFaceUpCard.Width, 1),
                new Size(metrics.StackingOffsetOnFaceDownCard.Width, 1));
        }

        /// <summary>
        /// Computes the arrangement of cards in a "square" pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        /// <remarks>
        /// In a "square" pile, cards are stacked directly on top of one another,
        /// with no offset.
        /// </remarks>
        public static Size[] StackSquare(CardPile pile, LayoutMetrics metrics)
        {
            // Passing empty offsets for both face-up and face-down cards puts every card at (0,0).
            return GetStackedCardPlacement(pile, Size.Empty, Size.Empty);
        }

        /// <summary>
        /// Computes the arrangement of cards in a left-to-right pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackLeftToRight(CardPile pile, LayoutMetrics metrics)
        {
            return GetStackedCardPlacement(
                pile,
                new Size(metrics.StackingOffsetOnFaceUpCard.Width, 0),
                new Size(metrics.StackingOffsetOnFaceDownCard.Width, 0));
        }

        /// <summary>
        /// Computes the arrangement of cards in a right-to-left pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackRightToLeft(CardPile pile, LayoutMetrics metrics)
        {
            // The widths are negated so each card steps left of the one before it. The offsets
            // therefore grow more negative along the pile.
            return GetStackedCardPlacement(
                pile,
                new Size(-metrics.StackingOffsetOnFaceUpCard.Width, 0),
                new Size(-metrics.StackingOffsetOnFaceDownCard.Width, 0));
        }

        /// <summary>
        /// Computes the arrangement of cards in a top-to-bottom pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackTopToBottom(CardPile pile, LayoutMetrics metrics)
        {
            return GetStackedCardPlacement(
                pile,
                new Size(0, metrics.StackingOffsetOnFaceUpCard.Height),
                new Size(0, metrics.StackingOffsetOnFaceDownCard.Height));
        }

        /// <summary>
        /// Computes the arrangement of cards in a bottom-to-top pile.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackBottomToTop(CardPile pile, LayoutMetrics metrics)
        {
            // The heights are negated so each card steps upward from the one before it.
            return GetStackedCardPlacement(
                pile,
                new Size(0, -metrics.StackingOffsetOnFaceUpCard.Height),
                new Size(0, -metrics.StackingOffsetOnFaceDownCard.Height));
        }

        /// <summary>
        /// Computes the arrangement of cards in a top-to-bottom pile with uniform offsets.
        /// </summary>
        /// <param name="pile">The CardPile containing the cards.</param>
        /// <param name="metrics">The LayoutMetrics to use.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        public static Size[] StackUniformlyTopToBottom(CardPile pile, LayoutMetrics metrics)
        {
            // The face-up height is passed for both arguments, so every card gets the same spacing
            // whatever the face of the card below it.
            return GetStackedCardPlacement(
                pile,
                new Size(0, metrics.StackingOffsetOnFaceUpCard.Height),
                new Size(0, metrics.StackingOffsetOnFaceUpCard.Height));
        }

        /// <summary>
        /// Computes an array of cumulative offsets for a sequence of cards.
        /// </summary>
        /// <param name="pile">The CardPile.</param>
        /// <param name="stackingOffsetOnFaceUpCard">The stacking offset on a face-up card.</param>
        /// <param name="stackingOffsetOnFaceDownCard">The stacking offset on a face-down card.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        /// <remarks>
        /// This method produces a specific arrangement of cards that are stacked
        /// in a top-to-bottom or left-to-right arrangement, and where face-up and
        /// face-down cards may have different stacking offsets.
        /// </remarks>
        public static Size[] GetStackedCardPlacement(CardPile pile, Size stackingOffsetOnFaceUpCard, Size stackingOffsetOnFaceDownCard)
        {
            Guard.Against<ArgumentNullException>(pile == null, "pile");

            // The array is freshly zeroed, so card 0 sits at (0,0) and starting at index 1 builds
            // every later offset from it.
            return SetStackedCardPlacement(new Size[pile.Count], pile, 1, stackingOffsetOnFaceUpCard, stackingOffsetOnFaceDownCard);
        }

        /// <summary>
        /// Sets a range of cumulative offsets in an array of cumulative offsets for a sequence of cards.
        /// </summary>
        /// <param name="points">The collection of card offsets.</param>
        /// <param name="pile">The CardPile.</param>
        /// <param name="startIndex">The starting index of the range to set.</param>
        /// <param name="stackingOffsetOnFaceUpCard">The stacking offset on a face-up card.</param>
        /// <param name="stackingOffsetOnFaceDownCard">The stacking offset on a face-down card.</param>
        /// <returns>An array containing the offsets of the cards in the pile.</returns>
        /// <remarks>
        /// This method produces a specific arrangement of cards that are stacked
        /// in a top-to-bottom or left-to-right arrangement, and where face-up and
        /// face-down cards may have different stacking offsets.
        /// </remarks>
        public static Size[] SetStackedCardPlacement(Size[] points, CardPile pile, int startIndex, Size stackingOffsetOnFaceUpCard, Size stackingOffsetOnFaceDownCard)
        {
            Guard.Against<ArgumentNullException>(pile == null, "pile");
            // startIndex must be at least 1 because the loop reads points[i - 1] and the card at i
            // - 1. Zero would read index -1.
            Guard.Against<ArgumentOutOfRangeException>(startIndex <= 0, "startIndex");

            // The array is written only up to pile.Count - 1, so points must hold at least
            // pile.Count elements. Entries below startIndex are left unchanged.
            for (int i = startIndex; i < pile.Count; i++)
            {
                // The spacing depends on the card underneath, i - 1, and not on card i itself. So
                // a face-up card laid on a face-down card uses the face-down offset.
                Size offsetCorrection = (pile.CardAt(i - 1).IsFaceUp ? stackingOffsetOnFaceUpCard : stackingOffsetOnFaceDownCard);
                // Each offset is built from the previous one, so points[startIndex - 1] must
                // already be set before this loop reaches it. An error in one offset carries over
                // to every card after it.
                points[i] = points[i - 1] + offsetCorrection;
            }

            return points;
        }
    }
}
