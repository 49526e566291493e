using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SirTommyVariants
{
	[Game("8dfc4a1e-1d9d-4c16-b83e-b1cdbf6474f4", SirTommy.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
	public class Strategy : SirTommy
	{
		public Strategy()
		{
			TotalTableaus = 8;
		}

		protected override bool AllowedToBuildFoundation(MovePileAction action)
		{
			// Apart from the base rank, foundation building is allowed only after the stock is
			// empty, on top of the base rule.
			return base.AllowedToBuildFoundation(action) && (this["stock"].IsEmpty || action.PileBeingMoved.BottomCard.Rank == FoundationBaseRank);
		}
	}
}
