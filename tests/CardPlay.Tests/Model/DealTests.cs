/*
 * Tests the Dealer and deal scripts, both through TestGame and directly. It covers where a script
 * puts each card and which way up, determinism by seed, failure when a step matches no card, and
 * the order of steps across targets.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using Xunit;

namespace CardPlay.Tests.Model
{
    public class DealTests
    {
        [Fact]
        public void ScriptPlacesEachCardWhereAndHowItSays()
        {
            var game = TestGame.Dealt(7);

            Assert.Equal(new[] { false, false, true }, game["tableau.1"].Select(card => card.IsFaceUp));
            Assert.Equal(new[] { false, false, false, true }, game["tableau.2"].Select(card => card.IsFaceUp));
            Assert.Equal(new CardFace(Rank.Ace, Suit.Hearts), game["foundation.1"].Single().Face);
            Assert.True(game["foundation.1"].TopCard.IsFaceUp);
            // The two tableaus take 3 and 4 cards and foundation.1 takes 1. That is 8 of the 52,
            // and the rest stay face down in the stock.
            Assert.Equal(52 - 8, game["stock"].Count);
            Assert.All(game["stock"], card => Assert.False(card.IsFaceUp));
            // All 52 faces are still present and distinct, so the deal lost and duplicated
            // nothing.
            Assert.Equal(52, game.CardPiles.SelectMany(pile => pile).Select(card => card.Face).Distinct().Count());
        }

        [Fact]
        public void SameSeedDealsSameOrderAndAnotherSeedAnother()
        {
            string Layout(int seed) => string.Join("|", TestGame.Dealt(seed).CardPiles.Select(pile => string.Join(",", pile)));

            Assert.Equal(Layout(11), Layout(11));
            Assert.NotEqual(Layout(11), Layout(12));
        }

        [Fact]
        public void DealFailsWhenNoCardMatchesTheScript()
        {
            // The stripped deck keeps every card except the aces. The "face(ace) up" step can
            // therefore find no card, and Deal throws InvalidOperationException.
            var dealer = new Dealer(DeckFactory.CreateStrippedDeck(face => face.Rank != Rank.Ace).ToList(), (card, pile) => { });

            Assert.Throws<System.InvalidOperationException>(() => dealer.Deal(new DealSequence("tableau.1", "face(ace) up")));
        }

        [Fact]
        public void LaterStepsWaitForEveryTargetsEarlierStep()
        {
            var dealt = new System.Collections.Generic.List<string>();
            var script = new DealScript();
            script.Deal("down;up").To("a");
            script.Deal("up").To("b");
            // The callback records each placement as the pile name, followed by "+" for face up or
            // "-" for face down.
            new Dealer(DeckFactory.CreateStandardDeck().ToList(), (card, pile) => dealt.Add(pile + (card.IsFaceUp ? "+" : "-"))).Deal(script.Compile());

            // The second "up" for a waits until b's first step has been dealt, giving a-, b+, a+.
            Assert.Equal(new[] { "a-", "b+", "a+" }, dealt);
        }
    }
}
