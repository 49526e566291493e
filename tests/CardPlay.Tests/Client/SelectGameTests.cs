/*
 * Checks the game browser, the shell's SelectGame command and the per-game history view against
 * the demo pack. Each test instance gets a new ClientFixture, so its in-memory storage starts
 * empty and IoC resolves into it. The shared "Client" collection keeps xUnit from running these
 * classes in parallel while they swap that static resolver.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using CardPlay.Client.Model;
using CardPlay.Client.ViewModels;
using CardPlay.Model;
using CardPlay.Tests.DemoPack;
using Xunit;

namespace CardPlay.Tests.Client
{
    [Collection("Client")]
    public class SelectGameTests
    {
        private readonly ClientFixture _fixture = new ClientFixture();
        private readonly IGamePackage[] _packages = { new CardPlay.DemoPack.GamePackage() };

        [Fact]
        public void TheBrowserListsEveryGameOnceWithItsFamilyAndLevels()
        {
            var browser = new GameBrowserViewModel(_packages, _fixture.Storage, new SeededSequence(1));

            // Assert.Equal compares the sequences element by element, so a missing, duplicated or
            // reordered row fails, not only a wrong set.
            Assert.Equal(PackTests.Games().Select(game => game.Id), browser.Games.Select(row => row.Descriptor.Id));
            var yukon = browser.Games.Single(row => row.Name == "Yukon");
            Assert.Equal(new object[] { "Yukon", 1, "Mostly skill", "Medium", "5 to 10 minutes" },
                         new object[] { yukon.Family, yukon.Decks, yukon.Skill, yukon.Difficulty, yukon.PlayingTime });

            browser.SelectedGame = yukon;
            // Selecting a row builds a preview whose visual must carry the game's name and a
            // canvas with at least one pile laid out.
            Assert.Equal("Yukon", browser.Preview.GameVisual.DisplayName);
            Assert.NotEmpty(((GameCanvas)browser.Preview.GameVisual.Canvas).Piles);
        }

        [Fact]
        public void PlayingTheChosenGameMakesItCurrentAndRecordsTheOneLeft()
        {
            var windows = new ClientFixture.AnsweringWindowManager();
            // The shell is activated by hand, as the window manager would on showing it, and
            // waited on before CurrentGame is read.
            var shell = new ShellViewModel(windows, _packages, new SeededSequence(1));
            ((IActivate)shell).ActivateAsync().Wait();
            var first = shell.CurrentGame;

            // With Choose still null the answering window manager cancels the browser, so the same
            // game must stay current and nothing may be recorded.
            shell.SelectGame();
            Assert.Same(first, shell.CurrentGame);
            Assert.Empty(_fixture.Storage.Records);

            // Now the browser plays Spider; the record written must be for the first game, the one
            // that was left, and there must be exactly one.
            windows.Choose = "Spider";
            shell.SelectGame();
            Assert.Equal("Spider", shell.CurrentGame.DisplayName);
            Assert.Equal(first.Descriptor.Id, _fixture.Storage.Records.Single().GameId);
        }

        [Fact]
        public void TheHistoryListsThePlaysOfTheSelectedGameOnly()
        {
            var games = PackTests.Games();
            var spider = games.Single(game => game.DisplayName == "Spider");
            var yukon = games.Single(game => game.DisplayName == "Yukon");
            // Three plays across two games; only Spider's two must reach the table, in the order
            // they were stored.
            _fixture.Storage.AugmentHistory(new RecordOfPlay { GameId = spider.Id, GameNumber = 7, TotalMoves = 30, Duration = TimeSpan.FromMinutes(4), Outcome = GameOutcome.Won });
            _fixture.Storage.AugmentHistory(new RecordOfPlay { GameId = spider.Id, GameNumber = 8, Outcome = GameOutcome.Abandoned });
            _fixture.Storage.AugmentHistory(new RecordOfPlay { GameId = yukon.Id, GameNumber = 9, Outcome = GameOutcome.Lost });

            var history = new GameHistoryViewModel(_fixture.Storage, spider);

            Assert.Equal(new[] { 7, 8 }, history.HistoryTable.Select(play => play.GameNumber));
            Assert.Equal(new[] { "Won", "Abandoned" }, history.HistoryTable.Select(play => play.Outcome));
            // TotalMoves and Duration of the first stored play surface as Moves and Time on the
            // first row.
            Assert.Equal(new object[] { 30, TimeSpan.FromMinutes(4) }, new object[] { history.HistoryTable[0].Moves, history.HistoryTable[0].Time });
        }
    }
}
