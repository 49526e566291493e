using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
	public class AmericanToad : Canfield
	{
		public AmericanToad()
		{
			MaximumDeals = 2;
			CardsPerDeal = 1;
			TotalDecks = 2;
			TotalFoundations = 8;
			TotalTableaus = 8;
		}

		protected override void PrepareDealScript(DealScript script)
		{
			// The first card goes to foundation.1, then the reserve gets 20 face-down cards and
			// one face-up card.
			script.DealCardTo("foundation.1");
			script.Deal("20 down,1 up").To("reserve");
			script.DealCardToEach(NamesOfTableaus);
			script.DealRemainingFaceDownTo("stock");
		}
	}
}
