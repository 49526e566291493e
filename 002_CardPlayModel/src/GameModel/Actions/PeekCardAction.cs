namespace CardPlay.Model.GameModel.Actions
{
    using System;

    public class PeekCardAction : CardAction
    {
        public PeekCardAction(CardGame cardGame, PartLocation cardLocation) : base(cardGame, cardLocation) { }

        /// <summary>
        /// A peek is never executed or reversed, only read.
        /// </summary>
        protected override void OnExecute() { throw new InvalidOperationException("PeekCardAction.OnExecute"); }
        protected override void OnReverse() { throw new InvalidOperationException("PeekCardAction.OnReverse"); }
    }
}
