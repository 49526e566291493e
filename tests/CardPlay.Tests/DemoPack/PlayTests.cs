using System.Linq;
using CardPlay.DemoPack.Games.CanfieldVariants;
using CardPlay.DemoPack.Games.KlondikeVariants;
using CardPlay.Model.CardModel;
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
            game.Clear();
            var ranks = new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
            foreach (var (pile, suit) in new[] { ("foundation.1", "H"), ("foundation.2", "C"), ("foundation.3", "D") })
                game.Put(pile, ranks.Select(rank => rank + suit).ToArray());
            game.Put("foundation.4", ranks.Take(11).Select(rank => rank + "S").ToArray());
            game.Put("tableau.1", "KS", "QS");

            Assert.True(game.Move("tableau.1", "foundation.4"));
            Assert.Equal(StateOfPlay.InProgress, game.StateOfPlay);
            Assert.True(game.Move("tableau.1", "foundation.4"));
            Assert.Equal(StateOfPlay.GameComplete, game.StateOfPlay);
            Assert.Equal(100, game.PercentComplete);

            game.History.Undo();
            Assert.Equal(StateOfPlay.InProgress, game.StateOfPlay);
            Assert.Equal("KS", game["tableau.1"].TopCard.ToCode());
        }

        [Fact]
        public void TheStockDealsToTheWasteAndRedealsOnlyAsOftenAsAllowed()
        {
            var game = Table.Dealt<Storehouse>();
            var stock = game["stock"];
            var waste = game["waste"];
            var cards = stock.Count;

            Assert.True(game.Click(stock.Top));
            Assert.Equal(game.CardsPerDeal, waste.Count);
            Assert.All(waste, card => Assert.True(card.IsFaceUp));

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
            Assert.False(game.Click(stock.Location));
            Assert.Equal(cards, waste.Count);
        }
    }
}
