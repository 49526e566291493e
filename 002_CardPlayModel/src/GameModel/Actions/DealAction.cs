using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// Deal the top cards of one pile onto another pile, turning face down cards face up.
    /// </summary>
    public class DealAction : GameAction
    {
        private readonly MovePileAction _moveAction;
        private readonly IAction _flipAction;
        private int _previousStackLimit;

        /// <summary>
        /// Initializes a new instance of the <see cref="DealAction" /> class.
        /// </summary>
        /// <param name="cardGame">The owning <see cref="CardGame" />.</param>
        /// <param name="from">The <see cref="PartLocation" /> of the pile to deal from.</param>
        /// <param name="to">The <see cref="PartLocation" /> of the pile to deal to.</param>
        /// <pre>The pile at <c>from</c> is not empty.</pre>
        public DealAction(CardGame cardGame, PartLocation from, PartLocation to)
            : base(cardGame, from)
        {
            Guard.Against<ArgumentException>(cardGame.PileAt(from).IsEmpty, "Can't deal from an empty pile.");
            CardPile fromPile = cardGame.PileAt(from);
            // Takes at most CardsPerDeal cards from the top. Example: 10 cards with 3 per deal
            // gives Index 7, covering cards 7 to 9, while 2 cards give 0.
            from.Index = Math.Max(0, fromPile.Count - cardGame.CardsPerDeal);
            // An empty target gives -1.
            to.Index = cardGame.PileAt(to).Count - 1;
            _moveAction = new MovePileAction(cardGame, from, to);
            // The flip locations are positions in the source pile and are valid only before the
            // move. That is why flips run first and are undone last.
            _flipAction = new ComplexAction(
                from card in _moveAction.PileBeingMoved
                where !card.IsFaceUp
                select new FlipCardAction(cardGame, fromPile.LocationOf(card)));
        }

        /// <summary>
        /// Limits the target pile to its current cards, flips the dealt cards face up and moves them.
        /// </summary>
        protected override void OnExecute()
        {
            _previousStackLimit = _moveAction.TargetPile.StackLimit;
            // The target's limit is set to its current count before the dealt cards arrive.
            // Reverse restores the saved value.
            _moveAction.TargetPile.StackLimit = _moveAction.TargetPile.Count;
            _flipAction.Execute();
            _moveAction.Execute();
        }

        /// <summary>
        /// Restores the target pile's limit, moves the dealt cards back and flips them back.
        /// </summary>
        protected override void OnReverse()
        {
            _moveAction.TargetPile.StackLimit = _previousStackLimit;
            _moveAction.Reverse();
            _flipAction.Reverse();
        }
    }
}
