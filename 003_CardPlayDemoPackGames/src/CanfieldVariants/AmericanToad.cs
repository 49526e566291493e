/*
 * Sets up a two-deck Canfield variant with eight foundations and eight tableaus, allowing at most
 * two deals of one card at a time. The deal seeds the first foundation, fills the reserve, gives
 * each tableau one card and leaves the rest in the stock.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
	[Game("0740092a-13d2-477a-b58b-9fc1b1611a03", Canfield.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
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
			script.DealCardTo("foundation.1");
			script.Deal("20 down,1 up").To("reserve");
			script.DealCardToEach(NamesOfTableaus);
			script.DealRemainingFaceDownTo("stock");
		}
	}
}
