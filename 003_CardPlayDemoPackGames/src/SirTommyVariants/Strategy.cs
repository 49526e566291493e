using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SirTommyVariants
{
	public class Strategy : SirTommy
	{
		public Strategy()
		{
			TotalTableaus = 8;
		}

		protected override bool AllowedToBuildFoundation(MovePileAction action)
		{
			// Foundation building is allowed only after the stock is empty, on top of the base
			// rule.
			return base.AllowedToBuildFoundation(action) && this["stock"].IsEmpty;
		}
	}
}
