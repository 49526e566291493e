namespace CardPlay.Model.GameModel.Actions
{
    public class RemovePileAction : PileAction
    {
        #region Construction
        
        public RemovePileAction(CardGame cardGame, PartLocation location)
            : base(cardGame, location)
        {
            PileBeingRemoved = TopPile;
        }

        public RemovePileAction(CardGame cardGame, PartLocation location, int count)
            : base(cardGame, location)
        {
            // SubPile gets start and end positions: index 2 with count 3 passes 2 and 5.
            PileBeingRemoved = SourcePile.SubPile(location.Index, location.Index + count);
        }

        #endregion Construction
        #region Properties

        /// <summary>
        /// The cards from Location up, captured at construction. SourcePile, from PileAction, is
        /// the pile they are taken from.
        /// </summary>
        public CardPile PileBeingRemoved
        {
            get;
            private set;
        }

        #endregion

        #region Behavior

        protected override void OnExecute()
        {
            CardGame.PileAt(Location).RemoveCards(Location.Index, PileBeingRemoved.Count);
        }

        protected override void OnReverse()
        {
            // Reverse puts the same cards back at the same index.
            CardGame.PileAt(Location).InsertCards(Location.Index, PileBeingRemoved);
        }

        #endregion
    }
}
