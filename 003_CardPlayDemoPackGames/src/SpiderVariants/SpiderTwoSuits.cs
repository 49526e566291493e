using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
	public class SpiderTwoSuits : Spider
	{
		protected override IEnumerable<Card> CardsInInitialDeal
		{
			get
			{
				// The four decks are filtered to spades and clubs only.
				return DeckFactory.CombineIdenticalDecks(4).Where(card => card.Suit == Suit.Spades || card.Suit == Suit.Clubs);
			}
		}
	}
}
