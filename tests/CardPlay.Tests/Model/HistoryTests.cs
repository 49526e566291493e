/*
 * Tests the undo history. Snapshot renders every pile's name and cards as one string, so snapshots
 * match only when all piles hold the same cards in order. One test checks that an executed move is
 * a single change that undo and redo restore exactly, and follows StateOfPlay as it changes. The
 * other checks that a new change drops redo.
 */
using System.Linq;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using Xunit;

namespace CardPlay.Tests.Model
{
    public class HistoryTests
    {
        private static string Snapshot(CardGame game)
        {
            return string.Join("|", game.CardPiles.Select(pile => pile.Name + ":" + string.Join(",", pile)));
        }

        [Fact]
        public void EachExecuteIsOneChangeThatUndoAndRedoRestoreExactly()
        {
            var game = TestGame.Dealt(5);
            var atStart = Snapshot(game);

            // Moving the top of tableau.1 uncovers a face-down card, which the game turns up in
            // the same transaction.
            game.Execute(new MovePileAction(game, game["tableau.1"].Top, game["waste"].Location));
            var afterMove = Snapshot(game);
            Assert.True(game["tableau.1"].TopCard.IsFaceUp);
            // Only one change is counted, even though both a move and a flip took place.
            Assert.Equal(1, game.History.TotalChanges);
            Assert.Equal(StateOfPlay.InProgress, game.StateOfPlay);

            game.History.Undo();
            Assert.Equal(atStart, Snapshot(game));
            Assert.Equal(0, game.History.TotalChanges);
            // Undoing the only change returns the game to NotStarted.
            Assert.Equal(StateOfPlay.NotStarted, game.StateOfPlay);

            game.History.Redo();
            Assert.Equal(afterMove, Snapshot(game));
            Assert.Equal(1, game.History.TotalChanges);
        }

        [Fact]
        public void ANewChangeClearsRedo()
        {
            var game = TestGame.Dealt(5);
            game.Execute(new FlipCardAction(game, game["stock"].Top));
            game.History.Undo();

            game.Execute(new FlipCardAction(game, game["stock"].Top));

            // The second flip is a new change, so redo is cleared and the stock's top card stays
            // face up.
            Assert.False(game.History.CanRedo);
            Assert.True(game["stock"].TopCard.IsFaceUp);
        }
    }
}
