/*
 * Spider variant that keeps only the spades from eight combined decks, giving eight copies of each
 * spade card and a game played in a single suit.
 */
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
	[Game("042a1aa2-5793-4751-9e4f-907fb28a2e31", Spiderette.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class SpiderOneSuit : Spider
	{
		protected override IEnumerable<Card> CardsInInitialDeal
		{
			get
			{
				return DeckFactory.CombineIdenticalDecks(8).Where(card => card.Suit == Suit.Spades);
			}
		}
	}
}
