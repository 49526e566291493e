using System;
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// The front of a card: its rank and suit. Two faces with the same rank and suit are equal.
    /// </summary>
    public class CardFace
    {
        public const int SuitsPerDeck = 4;
        public const int RanksPerSuit = 13;
        public const int CardsPerStandardDeck = SuitsPerDeck * RanksPerSuit;

        public CardFace(Rank rank, Suit suit)
        {
            Rank = rank;
            Suit = suit;
        }

        /// <summary>The suits in their enumerated order, Spades to Diamonds.</summary>
        public static IEnumerable<Suit> AllSuits
        {
            get { return Enum<Suit>.Values; }
        }

        public Rank Rank { get; private set; }

        public Suit Suit { get; private set; }

        public static bool operator ==(CardFace a, CardFace b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(CardFace a, CardFace b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var other = obj as CardFace;
            return !ReferenceEquals(other, null) && other.Rank == Rank && other.Suit == Suit;
        }

        /// <summary>A number from 0 to 51, unique to each face of a standard deck.</summary>
        public override int GetHashCode()
        {
            return (int)Suit * RanksPerSuit + (int)Rank - 1;
        }

        public override string ToString()
        {
            return string.Format("{0} of {1}", Rank, Suit);
        }
    }

    public static class ExtensionsToSuit
    {
        /// <summary>Spades and Clubs are black, Hearts and Diamonds red.</summary>
        public static SuitColor Color(this Suit suit)
        {
            return suit == Suit.Spades || suit == Suit.Clubs ? SuitColor.Black : SuitColor.Red;
        }

        public static IEnumerable<Suit> MatchingSuits(this SuitColor color)
        {
            return CardFace.AllSuits.Where(suit => suit.Color() == color);
        }
    }

    /// <summary>Card selectors for deal actions.</summary>
    public static class CardFaceSpecification
    {
        public static readonly Predicate<CardFace> Any = face => true;
    }
}
