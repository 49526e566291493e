/*
 * Adds a null marker above a card. It then checks that Contains, by rank and by face, passes over
 * the marker, and that Compact returns true and removes it, leaving the one card.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using Xunit;

namespace CardPlay.Tests.Model
{
    public class PileTests
    {
        [Fact]
        public void SearchesPassOverNullMarkersUntilCompactRemovesThem()
        {
            var pile = new CardPile("tableau.1");
            pile.AddCardToTop(new Card(Rank.Two, Suit.Hearts));
            pile.AddCardToTop(null);

            Assert.True(pile.Contains(Rank.Two));
            Assert.False(pile.Contains(Rank.Ace));
            Assert.True(pile.Contains(new CardFace(Rank.Two, Suit.Hearts)));
            Assert.False(pile.Contains(new CardFace(Rank.Two, Suit.Spades)));
            Assert.True(pile.Compact());
            Assert.Single(pile);
        }
    }
}
