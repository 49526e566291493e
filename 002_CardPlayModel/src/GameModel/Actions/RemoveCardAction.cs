using System;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// RemoveCardAction removes the card at the specified location.
    /// </summary>
    public class RemoveCardAction : CardAction
    {
        private Card _removedCard;
        public RemoveCardAction(CardGame cardGame, PartLocation location)
            : base(cardGame, location)
        {
        }

        /// <summary>
        /// Verifies that the game is in progress; then removes a card.
        /// </summary>
        protected override void OnExecute()
        {
            // Kept so reverse can reinsert this exact card.
            _removedCard = Card;
            CardGame.PileAt(Location).RemoveCardAt(Location.Index);
        }

        /// <summary>
        /// Verifies that the game is in progress; then re-inserts the card at the expected location.
        /// </summary>
        protected override void OnReverse()
        {
            // Reinserts at the original index, so the pile must hold the same cards as right after
            // the removal.
            CardGame.PileAt(Location).InsertCard(Location.Index, _removedCard);
        }
    }
}
