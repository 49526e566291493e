using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	public class Perserverance : Cruel
	{
		public Perserverance()
		{
			MaximumDeals = 2;
		}

		/// <summary>
		/// The stock is reversed in place rather than refilled; since reversing twice restores the
		/// order, the same method serves for both execute and undo.
		/// </summary>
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
