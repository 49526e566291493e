/*
 * Single-deal Klondike variant whose tableaus build down by colour, yet only a face-up top run in
 * the same suit can be picked up. An empty tableau takes a single card or a run in
 * TableauBuildSequence, but never one whose bottom card has the foundation base rank.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
	[Game("3da8571a-dddd-4cc2-a633-bd0346e96cf5", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class Whitehead : Klondike
	{
		public Whitehead()
		{
			MaximumDeals = 1;
			TableauBuildSequence = CardFaceSequence.SameColorDescendingRank;
		}

		protected override bool AllowedToPickupAtTableau(RemovePileAction action)
		{
			return action.IsActingOnFaceUpTopPileInSequence(CardFaceSequence.SameSuitDescendingRank);
		}

		protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
		{
			return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank && (action.IsMovingSingleCard() || action.PileBeingMoved.IsInSequence(TableauBuildSequence));
		}
	}
}
