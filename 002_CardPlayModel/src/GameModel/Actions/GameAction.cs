using CardPlay.Model.ActionModel;

namespace CardPlay.Model.GameModel.Actions
{
    using System;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Base class for all game actions.
    /// </summary>
    public abstract class GameAction : IAction
    {
        private readonly CardGame _game;

       

        public CardGame CardGame
        {
            get { return _game; }
        }

        /// <summary>
        /// Gets the last known location of a card. This likely is valid for execute, but not reverse,
        /// and starts from a very small global expectation. 
        /// </summary>
        public PartLocation Location{ get; private set; }

        /// <summary>
        /// Executes this rule. After this rule, the item in the initiator slot will be in the
        /// target cards in the exact same order.
        /// </summary>
        public void Execute()
        {
            // Nothing here records whether the action has run, so the caller must run Reverse only
            // after Execute.
            OnExecute();
        }

        /// <summary>
        /// Reverses this rule. After this rule, the items in the target slots will be in the targeted
        /// cards in the exact same order.
        /// </summary>
        public void Reverse()
        {
            OnReverse();
        }

        protected GameAction(CardGame cardGame, PartLocation location)
        {
            // A null game throws ArgumentNullException; the location is stored as given.
            Guard.Against<ArgumentNullException>(cardGame == null, "cardGame");
            _game = cardGame;
            // Location has a private setter, so this constructor is the only place it is set.
            Location = location;
        }

        protected abstract void OnExecute();

        protected abstract void OnReverse();

        
    }
}
