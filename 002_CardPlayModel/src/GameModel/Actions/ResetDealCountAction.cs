namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>Sets the count of deals back to zero, so every redeal that MaximumDeals allows is possible again.</summary>
    public class ResetDealCountAction : GameAction
    {
        private int _previousTotalDeals;

        public ResetDealCountAction(CardGame cardGame)
            : base(cardGame, PartLocation.Empty)
        {
        }

        protected override void OnExecute()
        {
            _previousTotalDeals = CardGame.TotalDeals;
            CardGame.TotalDeals = 0;
        }

        protected override void OnReverse()
        {
            CardGame.TotalDeals = _previousTotalDeals;
        }
    }
}
