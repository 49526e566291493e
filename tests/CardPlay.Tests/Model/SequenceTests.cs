/*
 * Checks the CardFaceSequence specifications. Each one decides whether the second face may follow
 * the first, and every case starts from the eight of hearts.
 */
using CardPlay.Model.CardModel;
using Xunit;

namespace CardPlay.Tests.Model
{
    public class SequenceTests
    {
        private static readonly CardFace EightOfHearts = new CardFace(Rank.Eight, Suit.Hearts);

        [Fact]
        public void SpecificationsAcceptAndRefuseThePairsTheirNamesSay()
        {
            var alternating = CardFaceSequence.AlternatingColorDescendingRank;
            Assert.True(alternating.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Seven, Suit.Spades)));
            Assert.False(alternating.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Seven, Suit.Diamonds)));
            Assert.False(alternating.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Nine, Suit.Spades)));

            var sameSuitUp = CardFaceSequence.SameSuitAscendingRank;
            Assert.True(sameSuitUp.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Nine, Suit.Hearts)));
            Assert.False(sameSuitUp.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Nine, Suit.Diamonds)));
            // Ascending ranks wrap, so the ace of hearts may follow the king of hearts.
            Assert.True(sameSuitUp.IsSatisfiedBy(new CardFace(Rank.King, Suit.Hearts), new CardFace(Rank.Ace, Suit.Hearts)));

            // Adjacent rank means one above or one below in any suit, so a rank two away is
            // refused.
            var adjacent = CardFaceSequence.AnySuitAdjacentRank;
            Assert.True(adjacent.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Nine, Suit.Clubs)));
            Assert.True(adjacent.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Seven, Suit.Clubs)));
            Assert.False(adjacent.IsSatisfiedBy(EightOfHearts, new CardFace(Rank.Ten, Suit.Clubs)));

            // None refuses every pair, even a card paired with itself.
            Assert.False(CardFaceSequence.None.IsSatisfiedBy(EightOfHearts, EightOfHearts));
        }
    }
}
