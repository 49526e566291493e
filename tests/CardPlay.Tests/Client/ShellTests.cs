/*
 * Drives ShellViewModel through its menu commands on a one-game Klondike package with a fixed
 * SeededSequence, comparing table layouts as strings to tell deals apart. The answering window
 * manager supplies the option chosen in the new-game dialog and counts dialogs, while the
 * fixture's memory storage shows which games were recorded when they were left. The last test
 * checks the conversions between RecordOfPlay and GamePlay.
 */
using System.Linq;
using Caliburn.Micro;
using CardPlay.Client.Model;
using CardPlay.Client.Model.Persistence;
using CardPlay.Client.ViewModels;
using CardPlay.Model;
using CardPlay.Model.GameModel;
using CardPlay.Tests.DemoPack;
using Xunit;

namespace CardPlay.Tests.Client
{
    [Collection("Client")]
    public class ShellTests
    {
        private readonly ClientFixture _fixture = new ClientFixture();
        private readonly ClientFixture.AnsweringWindowManager _windows = new ClientFixture.AnsweringWindowManager();

        private class OneGamePackage : IGamePackage
        {
            /// <summary>
            /// A settable list lets a test offer exactly the descriptors it wants, here Klondike
            /// alone.
            /// </summary>
            public System.Collections.Generic.IEnumerable<IGameDescriptor> Games { get; set; }
        }

        private ShellViewModel Shell()
        {
            var klondike = PackTests.Games().Single(game => game.DisplayName == "Klondike");
            var shell = new ShellViewModel(_windows, new IGamePackage[] { new OneGamePackage { Games = new[] { klondike } } }, new SeededSequence(0));
            ((IActivate)shell).ActivateAsync().Wait();
            return shell;
        }

        private static string Layout(ShellViewModel shell)
        {
            // Each pile becomes a comma-separated list of its cards and piles are joined with '|',
            // so two layouts match only when every pile holds the same cards in the same order.
            return string.Join("|", ((CardGame)shell.CurrentGame.Game).CardPiles.Select(pile => string.Join(",", pile)));
        }

        private static void DealFromStock(ShellViewModel shell)
        {
            var game = (CardGame)shell.CurrentGame.Game;
            // Fails the test at once if dealing from the stock is refused, so the later layout
            // comparisons rest on a real move.
            Assert.True(game.ExecuteCommandAt(game["stock"].Top, false));
        }

        [Fact]
        public void TheShellStartsWithTheFirstGameThePacksList()
        {
            var packages = new[] { new CardPlay.DemoPack.GamePackage() };
            var shell = new ShellViewModel(_windows, packages, new SeededSequence(0));
            ((IActivate)shell).ActivateAsync().Wait();

            // The first game the pack lists becomes current and is not yet started.
            Assert.Equal(PackTests.Games().First().Id, shell.CurrentGame.Descriptor.Id);
            Assert.Equal(StateOfPlay.NotStarted, shell.CurrentGame.Game.StateOfPlay);
        }

        [Fact]
        public void RestartNewGameAndUndoDealAndTakeBackAsTheySay()
        {
            var shell = Shell();
            var dealt = Layout(shell);
            DealFromStock(shell);
            var afterOneMove = Layout(shell);
            DealFromStock(shell);

            // Undo reverts only the second stock deal, back to the layout after one move.
            shell.Undo();
            Assert.Equal(afterOneMove, Layout(shell));

            // Answer is set in case a dialog appears, but the final check expects RestartGame and
            // NewGame here to show none.
            _windows.Answer = 1;
            shell.RestartGame();
            // Restart brings back the very deal the shell started with; NewGame then deals a
            // different one.
            Assert.Equal(dealt, Layout(shell));

            shell.NewGame();
            Assert.NotEqual(dealt, Layout(shell));
            Assert.Equal(0, _windows.DialogsShown);
            // Two records are expected, one for the restarted game and one for the game NewGame
            // replaced.
            Assert.Equal(2, _fixture.Storage.Records.Count);
        }

        [Fact]
        public void TheNewGameDialogQuitsRestartsOrKeepsPlaying()
        {
            var shell = Shell();
            var dealt = Layout(shell);
            DealFromStock(shell);
            var playing = shell.CurrentGame;

            // After a move, NewGame asks first; option 2 keeps playing, so the same game object
            // stays current.
            _windows.Answer = 2;
            shell.NewGame();
            Assert.Same(playing, shell.CurrentGame);

            // Option 1 restarts: a new game object, yet with the original deal.
            _windows.Answer = 1;
            shell.NewGame();
            Assert.NotSame(playing, shell.CurrentGame);
            Assert.Equal(dealt, Layout(shell));

            DealFromStock(shell);
            // Option 0 starts a different deal. Three dialogs were shown in all, and the two games
            // left behind were both recorded as abandoned.
            _windows.Answer = 0;
            shell.NewGame();
            Assert.NotEqual(dealt, Layout(shell));
            Assert.Equal(3, _windows.DialogsShown);
            Assert.Equal(new[] { GameOutcome.Abandoned, GameOutcome.Abandoned }, _fixture.Storage.Records.Select(record => record.Outcome).ToArray());
        }

        [Fact]
        public void GamePlayAndRecordOfPlayConvertBothWays()
        {
            var record = new RecordOfPlay
            {
                Id = System.Guid.NewGuid(),
                GameId = System.Guid.NewGuid(),
                GameNumber = 1234,
                TimeStarted = new System.DateTime(2026, 12, 14, 10, 0, 0),
                Duration = System.TimeSpan.FromSeconds(95),
                TotalMoves = 42,
                Outcome = GameOutcome.Won
            };

            // The implicit conversion turns the record into a GamePlay; ToRecordOfPlay goes back,
            // taking PlayerId from the Player set in between.
            GamePlay play = record;
            play.Player = new Player { Id = System.Guid.NewGuid() };
            var back = play.ToRecordOfPlay();

            Assert.Equal(new object[] { record.Id, record.GameId, 1234, record.TimeStarted, record.Duration, 42, GameOutcome.Won, play.Player.Id },
                         new object[] { back.Id, back.GameId, back.GameNumber, back.TimeStarted, back.Duration, back.TotalMoves, back.Outcome, back.PlayerId });
            // TimeFinished is derived as TimeStarted plus Duration, here the start plus 95
            // seconds.
            Assert.Equal(record.TimeStarted.AddSeconds(95), play.TimeFinished);
        }
    }
}
