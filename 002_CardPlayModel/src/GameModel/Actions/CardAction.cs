/*
 * Base for actions that target one card, looked up from the game at the action's location.
 */
namespace CardPlay.Model.GameModel.Actions
{
    using CardPlay.Model.CardModel;

    public abstract class CardAction : GameAction
    {
        protected CardAction(CardGame cardGame, PartLocation cardLocation) : base(cardGame, cardLocation) { }
        /// <summary>
        /// Looked up again on each read, so null once the pile is missing or the index falls
        /// outside it.
        /// </summary>
        public Card Card { get { return CardGame.CardAt(Location); } }
    }
}
