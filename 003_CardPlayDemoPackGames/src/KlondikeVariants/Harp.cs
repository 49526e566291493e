/*
 * Gargantua variant with three deals. A tableau may give up its face-up top card alone, or a
 * larger pile only when that pile's bottom card is a king and the base pickup rule also allows it.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
	[Game("24efbd3d-2d34-474e-bc70-0ecc4e12b138", Klondike.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class Harp : Gargantua
	{
		public Harp()
		{
			MaximumDeals = 3;
		}

		protected override bool AllowedToPickupAtTableau(RemovePileAction action)
		{
			return action.IsActingOnFaceUpTopCard() || action.PileBeingRemoved.BottomCard.Rank == Rank.King && base.AllowedToPickupAtTableau(action);
		}
	}
}
