using System;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// Move a <see cref="CardPile"/> from one location to another
    /// </summary>
    public class MovePileAction : GameAction, IPileAction
    {
        /// <summary>
        /// The pickup is undone after the drop, so the source pile is restored last.
        /// </summary>
        private readonly RemovePileAction _pickupAction;
        private readonly AddCardsAction _dropAction;
        private bool _executed;

        /// <summary>
        /// Initializes a new instance of the <see cref="MovePileAction" /> class.
        /// </summary>
        /// <param name="cardGame">The owning <see cref="CardGame" />.</param>
        /// <param name="pickup">The <see cref="RemovePileAction" /> that removes the <see cref="CardPile" /> being set.</param>
        /// <param name="to">The <see cref="PartLocation" /> at which to place match removed.</param>
        /// <pre><c>cardGame</c> is not <see langword="null" />.</pre>
        /// <pre><c>from</c> refers to a location that currently holds a <see cref="CardPile" />.</pre>
        /// <post><see cref="GameAction.TargetPile" /> is no longer holding its card pile.</post>
        public MovePileAction(CardGame cardGame, RemovePileAction pickup, PartLocation to)
            : base(cardGame, to)
        {
            Guard.Against<ArgumentNullException>(pickup == null, "pickup");

            // The caller's pickup action is used as given, and this action executes and reverses
            // it.
            _pickupAction = pickup;
            _dropAction = new AddCardsAction(cardGame, to, PileBeingMoved);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MovePileAction" /> class.
        /// </summary>
        /// <param name="cardGame">The owning <see cref="CardGame" />.</param>
        /// <param name="from">The <see cref="PartLocation" /> holding the card pile to move.</param>
        /// <param name="to">The <see cref="PartLocation" /> at which to place match removed.</param>
        /// <pre><c>cardGame</c> is not <see langword="null" />.</pre>
        /// <pre><c>from</c> refers to a location that currently holds a <see cref="CardPile" />.</pre>
        /// <post><see cref="GameAction.TargetPile" /> is no longer holding its card pile.</post>
        public MovePileAction(CardGame cardGame, PartLocation from, PartLocation to)
            : base(cardGame, to)
        {
            _pickupAction = new RemovePileAction(cardGame, from);
            _dropAction = new AddCardsAction(cardGame, to, PileBeingMoved);
        }

        /// <summary>
        /// Read from the pickup action, so this is the location the pile was taken from.
        /// </summary>
        public PartLocation FromLocation
        {
            get { return _pickupAction.Location; }
        }

        /// <summary>
        /// Gets the <see cref="IPile"/> this action moves.
        /// </summary>
        /// <value>The <see cref="IPile"/> being moved.</value>
        /// <remarks>Will always take cards from the source target.</remarks>
        public CardPile SourcePile
        {
            get { return CardGame.PileAt(_pickupAction.Location); }
        }

        public CardPile TargetPile
        {
            get { return CardGame.PileAt(_dropAction.Location); }
        }

        /// <summary>
        /// Gets the CardPile that is being moved.
        /// </summary>
        /// <value>The instance of <see cref="CardPile"/> being moved.</value>
        public CardPile PileBeingMoved
        {
            get
            {
                // Before execution the pile comes from the pickup action. After it, the pile comes
                // from the drop action, which holds it at the target.
                return _executed ? _dropAction.PileBeingAdded : _pickupAction.PileBeingRemoved;
            }
        }

        /// <summary>
        /// Called when executing the card action.
        /// </summary>
        /// <pre>Game not in progress.</pre>
        protected override void OnExecute()
        {
            // Pickup runs before drop so the drop receives the pile the pickup has just taken.
            _pickupAction.Execute();
            _dropAction.Execute();
            _executed = true;
        }

        /// <summary>
        /// Called when reversing the card action, when not in progress.
        /// </summary>
        /// <pre>Game not in progress.</pre>
        protected override void OnReverse()
        {
            // Reverse undoes the drop first and then the pickup, the mirror of OnExecute.
            _dropAction.Reverse();
            _pickupAction.Reverse();
            // Cleared so PileBeingMoved again reports the pickup's pile.
            _executed = false;
        }
    }
}
