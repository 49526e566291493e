using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
	public class Czarina : FourSeasons
	{
		protected override void OnTransactionEnding()
		{
			// Empty tableaus are filled from the stock at the end of every transaction.
			this.FillFromStockEmptyPilesMatching("tableau.*");
		}
	}
}
