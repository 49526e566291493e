using System;
namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// MoveCardAction represents moving a card from one location to another in the <see cref="CardGame"/>.
    /// </summary>
    public class MoveCardAction : CardAction
    {
        /// <summary>
        /// Location holds the source and this field holds the target. Reverse swaps the two.
        /// </summary>
        private readonly PartLocation _targetLocation;

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveCardAction"/> class.
        /// </summary>
        /// <param name="cardGame">The card game.</param>
        /// <param name="from">The source location (any card).</param>
        /// <param name="targetLocation">The target location.</param>
        /// <prhe><c>from</c> location is on the table.</prhe>
        /// <prhe><c>targetLocation</c> is on the table.</prhe>
        public MoveCardAction(CardGame cardGame, PartLocation from, PartLocation targetLocation)
            : base(cardGame, from)
        {
            _targetLocation = targetLocation;
        }

        /// <summary>
        /// Called when the action is executed, after parameters are verified.
        /// </summary>
        protected override void OnExecute()
        {
            MoveCard(Location, _targetLocation);
        }

        protected override void OnReverse()
        {
            // Undo moves the card from the target index back to the source index, so both piles
            // must be as execute left them.
            MoveCard(_targetLocation, Location);
        }

        private void MoveCard(PartLocation sourceLocation, PartLocation targetLocation)
        {
            CardPile sourcePile = CardGame.PileAt(sourceLocation);
            // Read before removal, because removing shifts the later cards down.
            CardModel.Card sourceCard = sourcePile.CardAt(sourceLocation.Index);
            // pickup...
            sourcePile.RemoveCardAt(sourceLocation.Index);
            // drop...
            CardGame.PileAt(targetLocation).InsertCard(targetLocation.Index, sourceCard);
        }
    }
}
