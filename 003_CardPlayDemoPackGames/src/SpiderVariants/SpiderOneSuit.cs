using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.CardModel;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
	public class SpiderOneSuit : Spider
	{
		protected override IEnumerable<Card> CardsInInitialDeal
		{
			get
			{
				// The eight decks are filtered to spades only.
				return DeckFactory.CombineIdenticalDecks(8).Where(card => card.Suit == Suit.Spades);
			}
		}
	}
}
