namespace CardPlay.Model.GameModel.Actions {
    public class RemovePileAction : PileAction {
        public RemovePileAction(CardGame cardGame, PartLocation location)
            : base(cardGame, location) {
            PileBeingRemoved = TopPile;
        }

        public RemovePileAction(CardGame cardGame, PartLocation location, int count)
            : base(cardGame, location) {
            // SubPile gets start and end positions: index 2 with count 3 passes 2 and 5.
            PileBeingRemoved = SourcePile.SubPile(location.Index, location.Index + count);
        }

        public CardPile PileBeingRemoved { get; private set; }

        /// <summary>
        /// The removal length comes from the captured pile, so OnReverse reinserts exactly those
        /// cards at the same index.
        /// </summary>
        protected override void OnExecute() {
            CardGame.PileAt(Location).RemoveCards(Location.Index, PileBeingRemoved.Count);
        }

        protected override void OnReverse() {
            CardGame.PileAt(Location).InsertCards(Location.Index, PileBeingRemoved);
        }
    }
}
