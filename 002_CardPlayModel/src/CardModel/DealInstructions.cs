using System;

namespace CardPlay.Model.CardModel
{
    /// <summary>Defines the orientation of a card when dealt.</summary>
    public enum CardOrientation
    {
        /// <summary>
        /// FaceUp is 0, so a default CardOrientation means face up. The dealer assigns this value
        /// to the card before removing it from the deck and passing it to the deal action.
        /// </summary>
        FaceUp,
        FaceDown
    }

    /// <summary>Defines the public interface contract for an object that can carry-out the actions defined in a deal script.</summary>
    public interface IDealAction
    {
        /// <summary>
        /// Executes the next command in the deal script for this instance.
        /// </summary>
        /// <param name="context">The <see cref="IDealContext" /> actions are executed against.</param>
        /// <returns>
        ///   <c>true</c> if the script has completed and there are no more steps remaining to be executed, <c>false</c>
        ///   if there are more steps in the script.
        /// </returns>
        bool Execute(IDealContext context);
    }

    /// <summary>Defines the set of operations available on a dealer context object.</summary>
    public interface IDealContext
    {
        /// <summary>Gets a value indicating whether the deck is empty.</summary>
        /// <value><c>true</c> if the deck is empty; otherwise, <c>false</c>.</value>
        bool IsDeckEmpty { get; }

        /// <summary>Gets the current step number (incremented after each script step has been run).</summary>
        /// <value>The current step number.</value>
        uint Step { get; }

        /// <summary>
        /// Deals a single <see cref="Card" /> matching the specified criteria from the deck and places it in the specified target pile.
        /// </summary>
        /// <param name="cardSelector">A <see cref="Predicate{Card}" /> that tests individual <see cref="Card" /> instances to select the range to deal.</param>
        /// <param name="orientation">The orientation in which to display the card in the target pile.</param>
        /// <param name="toPile">The name of the target pile in which to place the selected cards.</param>
        void DealCard(Predicate<CardFace> cardSelector, CardOrientation orientation, string toPile);

        /// <summary>
        /// Deals a single <see cref="Card" /> matching the specified criteria from the deck and places it in the
        /// target pile as returned by the supplied target pile selector.
        /// </summary>
        /// <param name="cardSelector">A <see cref="Predicate{Card}" /> that tests individual <see cref="Card" /> instances to select the range to deal.</param>
        /// <param name="orientation">The orientation in which to display the cards in the target pile.</param>
        /// <param name="targetSelector">A <see cref="Func{Card,String}" /> that returns the name of the target pile to deal each selected card into.</param>
        void DealCard(Predicate<CardFace> cardSelector, CardOrientation orientation, Func<Card, string> targetSelector);
    }
}
