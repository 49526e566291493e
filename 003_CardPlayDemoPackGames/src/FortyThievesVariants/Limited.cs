using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	public class Limited : FortyThieves
	{
		public Limited()
		{
			// Twelve tableaus with three face-up cards each.
			TotalTableaus = 12;
			TableauDealFormat = "3 up";
		}
	}
}
