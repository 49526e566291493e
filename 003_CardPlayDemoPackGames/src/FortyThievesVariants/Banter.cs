using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	public class Banter : Cruel
	{
		/// <summary>
		/// An empty tableau accepts only a pile whose bottom card is a King.
		/// </summary>
		protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
		{
			return action.PileBeingMoved.BottomCard.Rank == Rank.King;
		}
	}
}
