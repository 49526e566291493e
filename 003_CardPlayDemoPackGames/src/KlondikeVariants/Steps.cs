/*
 * Two-deck Klondike variant with eight foundations, seven tableaus and two deals. An empty tableau
 * accepts any pile except one whose bottom card has the foundation base rank.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
	[Game("c4c8e6d2-817f-45bd-b410-a9520b0fb695", Klondike.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class Steps : Klondike
	{
		public Steps()
		{
			TotalDecks = 2;
			TotalFoundations = 8;
			TotalTableaus = 7;
			MaximumDeals = 2;
		}

		protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
		{
			return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
		}
	}
}
