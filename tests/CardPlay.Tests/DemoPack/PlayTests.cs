/*
 * Plays moves on dealt demo games through the Table helpers. The first test completes a game of
 * Klondike and undoes the last move. The second checks auto-play through ExecuteCommandAt with
 * true. The third checks how Storehouse deals from its stock to the waste and how many redeals it
 * allows.
 */
using CardPlay.DemoPack.Games.CanfieldVariants;
using CardPlay.DemoPack.Games.KlondikeVariants;
using CardPlay.Model.GameModel;
using Xunit;

namespace CardPlay.Tests.DemoPack
{
    public class PlayTests
    {
        [Fact]
        public void TheLastCardToAFoundationCompletesTheGameAndUndoReopensIt()
        {
            var game = Table.Dealt<Klondike>();
            // Only the queen of spades on the king of spades is left on tableau.1, and
            // foundation.4 holds spades up to the jack. The first move takes the queen, the second
            // the king.
            game.PutAllButTwoOnFoundations();

            Assert.True(game.Move("tableau.1", "foundation.4"));
            Assert.Equal(StateOfPlay.InProgress, game.StateOfPlay);
            Assert.True(game.Move("tableau.1", "foundation.4"));
            Assert.Equal(StateOfPlay.GameComplete, game.StateOfPlay);
            // PercentComplete reaches 100 only once the last card is on a foundation.
            Assert.Equal(100, game.PercentComplete);

            game.History.Undo();
            Assert.Equal(StateOfPlay.InProgress, game.StateOfPlay);
            // Undo takes back only the last move, so the king returns to tableau.1 and the game is
            // open again.
            Assert.Equal("KS", game["tableau.1"].TopCard.ToCode());
        }

        [Fact]
        public void AutoPlaySendsAFaceUpCardToItsFoundationButNothingFromAPileAsAWhole()
        {
            var game = Table.Dealt<Klondike>();
            game.Clear();
            game.Put("foundation.1", "AH");
            game.Put("tableau.1", "2H");
            game.Put("tableau.2", "5S");

            // Auto-play is refused both at the pile's own location and at index 1 of tableau.2.
            // Only a face-up card that a foundation accepts moves.
            Assert.False(game.ExecuteCommandAt(game["tableau.2"].Location, true));
            Assert.False(game.ExecuteCommandAt(new PartLocation("tableau.2", 1), true));
            // Top of tableau.1 is the two of hearts, which goes onto the ace of hearts on
            // foundation.1.
            Assert.True(game.ExecuteCommandAt(game["tableau.1"].Top, true));
            Assert.Equal("2H", game["foundation.1"].TopCard.ToCode());
        }

        [Fact]
        public void TheStockDealsToTheWasteAndRedealsOnlyAsOftenAsAllowed()
        {
            var game = Table.Dealt<Storehouse>();
            var stock = game["stock"];
            var waste = game["waste"];
            var cards = stock.Count;

            // Clicking the top of the stock deals CardsPerDeal cards to the waste, all face up.
            Assert.True(game.Click(stock.Top));
            Assert.Equal(game.CardsPerDeal, waste.Count);
            Assert.All(waste, card => Assert.True(card.IsFaceUp));

            // Two redeals are allowed. Each one empties the stock and then clicks its empty
            // location, which turns the whole waste back face down.
            for (var redeal = 0; redeal < 2; ++redeal)
            {
                while (!stock.IsEmpty)
                    Assert.True(game.Click(stock.Top));
                Assert.True(game.Click(stock.Location));
                Assert.Equal(cards, stock.Count);
                Assert.All(stock, card => Assert.False(card.IsFaceUp));
            }

            while (!stock.IsEmpty)
                game.Click(stock.Top);
            // With the redeals used up, clicking the empty stock does nothing and every card stays
            // in the waste.
            Assert.False(game.Click(stock.Location));
            Assert.Equal(cards, waste.Count);
        }
    }
}
