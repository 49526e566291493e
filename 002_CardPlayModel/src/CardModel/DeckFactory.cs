using System;
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// Creates new decks of face-down cards, in suit order and, within a suit, Ace to King.
    /// </summary>
    public static class DeckFactory
    {
        public static IEnumerable<Card> CreateStandardDeck(int backDesign = 0)
        {
            return from suit in CardFace.AllSuits
                   from rank in Enum<Rank>.Values
                   select new Card(rank, suit, backDesign);
        }

        /// <summary>Deals the given number of standard decks one after the other, all with the same back.</summary>
        public static IEnumerable<Card> CombineIdenticalDecks(int numberOfDecks, int backDesign = 0)
        {
            return Enumerable.Range(0, numberOfDecks).SelectMany(n => CreateStandardDeck(backDesign));
        }

        /// <summary>The given number of standard decks, keeping only the cards whose face the filter accepts.</summary>
        public static IEnumerable<Card> CreateStrippedDeck(Predicate<CardFace> keep, int numberOfDecks = 1)
        {
            return CombineIdenticalDecks(numberOfDecks).Where(card => keep(card));
        }
    }
}
