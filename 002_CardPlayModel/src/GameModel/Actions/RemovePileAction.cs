namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>
    /// Empties the pile at Location but keeps the pile object in place.
    /// </summary>
    public class RemovePileAction : GameAction, IPileAction
    {
        #region Construction
        
        public RemovePileAction(CardGame cardGame, PartLocation location)
            : base(cardGame, location)
        {
            SourcePile = new CardPile();
        }

        #endregion Construction
        #region Properties

        public CardPile PileBeingRemoved
        {
            get;
            private set;
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Executes the <see cref="GameAction" />, if the <see cref="CardGame" /> is in progress.
        /// </summary>
        protected override void OnExecute()
        {
            // Captured on execute and null until then.
            PileBeingRemoved = CardGame.PileAt(Location);
            // The snapshot is taken before Clear. Reverse copies it back into the same pile
            // object.
            SourcePile.CopyOf(PileBeingRemoved);
            PileBeingRemoved.Clear();
        }

        /// <summary>
        /// Reverses the <see cref="GameAction" />, if the <see cref="CardGame" /> is in progress.
        /// </summary>
        protected override void OnReverse()
        {
            PileBeingRemoved.CopyOf(SourcePile);
        }

        #endregion

        #region Support

        /// <summary>
        /// Takes a snapshot of the target 
        /// </summary>
        public CardPile SourcePile;
                
        #endregion
    }
}
