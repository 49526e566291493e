/*
 * Yukon variant with six tableaus, one deal and an added stock and waste, where every card left
 * after the tableau deal goes face down to the stock.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.YukonVariants
{
	[Game("4a58f585-d6b7-44e9-9c3c-19f8f4c4a6b6", Yukon.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
	public class AuntMary : Yukon
	{
		public AuntMary()
		{
			NamesOfAdditionalPiles.AddRange(new[] { "stock", "waste" });
			MaximumDeals = 1;
			TotalTableaus = 6;
		}

		protected override void PrepareDealScript(DealScript script)
		{
			for (int index = 1; index <= TotalTableaus; ++index)
			{
				// With six tableaus, tableau.1 gets "0 down;6 up" and tableau.6 gets "5 down;1
				// up", so each pile holds six cards and face-down cards grow by one per pile.
				script.Deal(string.Format("{0} down;{1} up", index - 1, TotalTableaus - (index - 1))).
					To("tableau." + index);
				}

			script.DealRemainingFaceDownTo("stock");
		}
	}
}
