/*
 * Spider variant that keeps only spades and clubs from four combined decks, giving four copies of
 * each card in those two suits, as many cards as two full decks.
 */
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
	[Game("30f350f1-5e9f-4446-bb86-531c995a082c", Spiderette.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class SpiderTwoSuits : Spider
	{
		protected override IEnumerable<Card> CardsInInitialDeal
		{
			get
			{
				return DeckFactory.CombineIdenticalDecks(4).Where(card => card.Suit == Suit.Spades || card.Suit == Suit.Clubs);
			}
		}
	}
}
