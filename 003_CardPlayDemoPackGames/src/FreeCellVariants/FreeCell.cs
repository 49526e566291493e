using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FreeCellVariants
{
	public class FreeCell : BakersGame
	{
		public FreeCell()
		{
			// Builds in alternating colours; the override below accepts any move onto a non-empty
			// tableau.
			TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
		}

		protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
		{
			return true;
		}
	}
}
