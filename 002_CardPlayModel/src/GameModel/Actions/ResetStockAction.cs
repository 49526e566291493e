using System;
using CardPlay.Model.ActionModel;

namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// Move the cards from the stock pile to the waste pile.
    /// </summary>
    public class ResetStockAction : IncrementDealCountAction
    {
        private readonly MovePileAction _moveAction;
        private int _previousStackLimit;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetStockAction" /> class.
        /// </summary>
        /// <param name="cardGame">The owning <see cref="CardGame" />.</param>
        /// <param name="from">The <see cref="PartLocation" /> holding the <see cref="CardPile" /> to move.</param>
        /// <param name="to">The <see cref="PartLocation" /> at which to place the pile.</param>
        /// <pre><c>cardGame</c> is not <see langword="null" />.</pre>
        /// <pre><c>from</c> references a location currently holding a <see cref="CardPile" />.</pre>
        /// <post><see cref="GameAction.TargetPile" /> is no longer holding its card pile.</post>
        public ResetStockAction(CardGame cardGame, PartLocation from, PartLocation to)
            : base(cardGame, from)
        {
            _moveAction = new MovePileAction(cardGame, from, to);
        }

        public CardPile TargetPile { get { return _moveAction.TargetPile; } }

        /// <summary>
        /// Verifies the game is in progress; sets the stack limit of the source pile to 0, then moves the stock pile
        /// to the waste pile, inverting the order of its cards.
        /// </summary>
        protected override void OnExecute()
        {
            // Saved before it is changed, so reverse can restore the source's previous limit.
            _previousStackLimit = _moveAction.SourcePile.StackLimit;
            base.OnExecute();
            // The source's limit is set to 0 for the move, and reverse restores the saved value.
            _moveAction.SourcePile.StackLimit = 0;
            // Inverted before moving, so the cards arrive in reverse order. Reverse inverts again
            // before moving them back.
            _moveAction.PileBeingMoved.Invert();
            _moveAction.Execute();
        }

        /// <summary>
        /// Verifies the game is not in progress; restores the stack limit of the source pile, then moves the waste pile
        /// back to the stock pile, inverting the order of its cards.
        /// </summary>
        protected override void OnReverse()
        {
            // The base step runs first in both directions, so the deal count is incremented on
            // execute and taken back on reverse.
            base.OnReverse();
            _moveAction.SourcePile.StackLimit = _previousStackLimit;
            _moveAction.PileBeingMoved.Invert();
            _moveAction.Reverse();
        }
    }
}
