/*
 * Varies Cruel so that an empty tableau accepts only a pile whose bottom card is a king.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
	[Game("15cd5310-fcd3-4f14-b786-dbbd95562580", FortyThieves.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Banter : Cruel
	{
		protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
		{
			return action.PileBeingMoved.BottomCard.Rank == Rank.King;
		}
	}
}
