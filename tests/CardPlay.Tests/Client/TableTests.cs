/*
 * Exercises GameViewModel, the table behind one game, through its canvas layout, its
 * IPlayingContext for clicks and drops, hit testing and result recording. Games are taken from the
 * demo pack by display name and created with fixed SeededSequence values, and the fixture's memory
 * storage captures what RecordResult writes.
 */
using System.Linq;
using CardPlay.Client.Model;
using CardPlay.Client.ViewModels;
using CardPlay.DemoPack.Games.KlondikeVariants;
using CardPlay.Model;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Primitives;
using CardPlay.Tests.DemoPack;
using Xunit;

namespace CardPlay.Tests.Client
{
    [Collection("Client")]
    public class TableTests
    {
        private readonly ClientFixture _fixture = new ClientFixture();

        private static IGameDescriptor Descriptor(string name)
        {
            return PackTests.Games().Single(game => game.DisplayName == name);
        }

        [Fact]
        public void EveryGameIsDealtAndLaidOutInsideTheCanvas()
        {
            foreach (var descriptor in PackTests.Games())
            {
                var table = GameViewModel.Create(descriptor, new SeededSequence(9));
                var canvas = (GameCanvas)table.Canvas;
                var names = ((CardGame)table.Game).CardPiles.Select(pile => pile.Name);

                Assert.NotEmpty(canvas.Piles);
                // xUnit's Subset takes the superset first: every pile drawn on the canvas must be
                // one of the game's card piles, though a game pile may be left off the canvas.
                Assert.Subset(names.ToHashSet(), canvas.Piles.Select(pile => pile.Name).ToHashSet());
                var space = new Rectangle(Point.Empty, canvas.Size);
                // A pile counts as inside when its union with the canvas rectangle is the canvas
                // rectangle itself; the message names the game, pile and bounds that broke this.
                Assert.All(canvas.Piles, pile => Assert.True(Rectangle.Union(space, pile.Bounds) == space, descriptor.DisplayName + " " + pile.Name + " " + pile.Bounds));
            }

            foreach (var name in new[] { "Eight Off", "Penguin" })
            {
                var piles = ((GameCanvas)GameViewModel.Create(Descriptor(name), new SeededSequence(9)).Canvas).Piles;
                // In Eight Off and Penguin the first reserve must sit above the first column: its
                // Bottom no greater than the column's Y.
                Assert.True(piles.Single(pile => pile.Name == "reserve.1").Bounds.Bottom <= piles.Single(pile => pile.Name == "tableau.1").Bounds.Y, name);
            }
        }

        [Fact]
        public void AClickOnTheStockDealsToTheWaste()
        {
            var table = GameViewModel.Create(Descriptor("Klondike"), new SeededSequence(4));
            var game = (CardGame)table.Game;
            IPlayingContext context = table;

            // A click goes through InvokeActionAt; on the stock it must succeed, leave a face-up
            // card on top of the waste, and that card must be the single card the canvas shows for
            // the waste.
            Assert.True(context.InvokeActionAt(game["stock"].Top));
            Assert.True(game["waste"].TopCard.IsFaceUp);
            Assert.Equal(game["waste"].TopCard, ((GameCanvas)table.Canvas).Piles.Single(pile => pile.Name == "waste").Cards.Single().Card);
        }

        [Fact]
        public void ADraggedPileDropsOnlyWhereTheRulesPermit()
        {
            var table = GameViewModel.Create(Descriptor("Klondike"), new SeededSequence(4));
            var game = (CardGame)table.Game;
            // Red 7D on red 8H must be refused; 7S is then offered two targets, 7D's column first,
            // and the drop succeeds on 8H, leaving tableau.1 with two cards and tableau.3 empty.
            game.Put("tableau.1", "8H");
            game.Put("tableau.2", "7D");
            game.Put("tableau.3", "7S");
            IPlayingContext context = table;

            // The drag object lives only for the refused drop; the using block disposes it
            // afterwards.
            using (var drag = context.CreateDragObject(game["tableau.2"].Top))
                Assert.False(context.HandleDrop(game.CreatePickupActionAt(game["tableau.2"].Top), new[] { game["tableau.1"].Top }));
            var pickup = game.CreatePickupActionAt(game["tableau.3"].Top);
            Assert.True(context.HandleDrop(pickup, new[] { game["tableau.2"].Top, game["tableau.1"].Top }));
            Assert.Equal(2, game["tableau.1"].Count);
            Assert.True(game["tableau.3"].IsEmpty);
        }

        [Fact]
        public void HitTestFindsTheTopCardUnderAPoint()
        {
            var table = GameViewModel.Create(Descriptor("Klondike"), new SeededSequence(4));
            var canvas = (GameCanvas)table.Canvas;
            var pile = canvas.Piles.Single(each => each.Name == "tableau.3");
            var top = pile.Cards.Last();
            // The point lies 5 units right of the top card's left edge and 5 above its bottom, in
            // canvas terms the pile's origin plus the card's offset, so the hit must name the top
            // card, index 2 of tableau.3.
            var point = pile.Bounds.Location + new Size(top.Location.X + 5, top.Location.Y + canvas.Metrics.CardSize.Height - 5);

            Assert.Equal(new PartLocation("tableau.3", 2), canvas.HitTest(point.X, point.Y));
            // A point left of and above the canvas hits nothing.
            Assert.True(canvas.HitTest(-10, -10).IsUndefined);
        }

        [Fact]
        public void RecordResultTellsTheStorageHowTheGameStands()
        {
            var table = GameViewModel.Create(Descriptor("Klondike"), new SeededSequence(6));
            var game = (CardGame)table.Game;
            // Recorded before any play, the deal is expected to count as abandoned.
            table.RecordResult();
            game.PutAllButTwoOnFoundations();
            game.Move("tableau.1", "foundation.4");
            game.Move("tableau.1", "foundation.4");
            // Two moves to foundation.4 finish the game; the second record must be Won with
            // TotalMoves 2, so only these two moves are counted.
            table.RecordResult();

            var lost = GameViewModel.Create(Descriptor("Firing Squad"), new SeededSequence(6));
            var squad = (CardGame)lost.Game;
            // The stock is emptied and the columns set by hand, then tableau.1's top card is
            // flipped; RecordResult must report this game as Lost.
            squad.Put("stock");
            squad.Put("tableau.1", "3H", "5H");
            squad.Put("tableau.2", "5C");
            squad.Put("tableau.3", "5D");
            squad.Put("tableau.4", "5S");
            squad.Execute(new FlipCardAction(squad, squad["tableau.1"].Top));
            lost.RecordResult();

            Assert.Equal(new[] { GameOutcome.Abandoned, GameOutcome.Won, GameOutcome.Lost }, _fixture.Storage.Records.Select(record => record.Outcome).ToArray());
            // Every record carries game number 6, the value both tables' SeededSequence was
            // created with.
            Assert.Equal(new[] { 6, 6, 6 }, _fixture.Storage.Records.Select(record => record.GameNumber));
            Assert.Equal(2, _fixture.Storage.Records[1].TotalMoves);
        }
    }
}
