/*
 * A game action that adds one to the game's deal total when executed and takes one away when
 * reversed, so undoing it restores the earlier count.
 */
namespace CardPlay.Model.GameModel.Actions {
    public class IncrementDealCountAction : GameAction {
        protected IncrementDealCountAction(CardGame cardGame, PartLocation from)
            : base(cardGame, from) {
        }

        /// <summary>
        /// Public callers give no source location; PartLocation.Empty is passed on to the base
        /// action.
        /// </summary>
        public IncrementDealCountAction(CardGame cardGame)
            : this(cardGame, PartLocation.Empty) {
            
        }

        protected override void OnExecute() {
            CardGame.TotalDeals += 1;
        }

        protected override void OnReverse() {
            CardGame.TotalDeals -= 1;
        }
    }
}
