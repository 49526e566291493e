using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FreeCellVariants
{
	[Game("61db9c6a-ceb8-427a-912e-e5758f62cb5e", FreeCellBase.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class FreeCell : BakersGame
	{
		public FreeCell()
		{
			// Builds in alternating colours; unlike the base rule, the override below also lets an
			// ace build on a two.
			TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
		}

		protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
		{
			return action.IsBuilding(TableauBuildSequence);
		}
	}
}
