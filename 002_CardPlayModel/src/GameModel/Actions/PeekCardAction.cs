namespace CardPlay.Model.GameModel.Actions
{
    using System;

    public class PeekCardAction : CardAction
    {
        public PeekCardAction(CardGame cardGame, PartLocation cardLocation) : base(cardGame, cardLocation) { }

        /// <summary>
        /// The guard always fires: a peek is never executed or reversed, only read.
        /// </summary>
        protected override void OnExecute() { Guard.Against<InvalidOperationException>(true, "PeekCardAction.OnExecute"); }
        protected override void OnReverse() { Guard.Against<InvalidOperationException>(true, "PeekCardAction.OnReverse"); }
    }
}
