/*
 * Cruel variant that allows two deals, where resetting the stock reverses its order. The same
 * method serves to undo the reset, because reversing twice restores the original order.
 */
using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	[Game("c2e17c4d-2cba-40d3-ab15-c8d8d99cf1f1", FortyThieves.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Perserverance : Cruel
	{
		public Perserverance()
		{
			MaximumDeals = 2;
		}

		protected override IAction CreateResetStockAction()
		{
			return new DelegatingAction { OnExecute = ReverseStock, OnReverse = ReverseStock };
		}

		private void ReverseStock()
		{
			this["stock"].Reverse();
		}
	}
}
