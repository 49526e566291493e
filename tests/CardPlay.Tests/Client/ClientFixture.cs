/*
 * Gives client tests what the bootstrapper would export, without a container. The constructor
 * points the static IoC.GetInstance at a lambda that hands out string-valued card images, one
 * shared MemoryStorage and a fresh NewGameViewModel per request. Because that resolver is static,
 * each new fixture replaces the previous one, so a fixture must exist before view models that
 * resolve services are built. AnsweringWindowManager lets shell tests script dialog answers and
 * count how many dialogs were shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using CardPlay.Client.Model;
using CardPlay.Client.ViewModels;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Presentation;
using Size = CardPlay.Model.Primitives.Size;

namespace CardPlay.Tests.Client
{
    /// <summary>
    /// What the bootstrapper exports, for view models built directly: images named after what
    /// they show, storage kept in memory, and a window manager that answers dialogs.
    /// </summary>
    public class ClientFixture
    {
        public readonly MemoryStorage Storage = new MemoryStorage();

        public ClientFixture()
        {
            // Any other type resolves to null rather than throwing; the same Storage instance
            // answers every IStorage request, so records written through IoC appear in this
            // fixture's Storage.
            IoC.GetInstance = (type, key) =>
                type == typeof(IGraphics) ? new NamedImages()
                : type == typeof(IStorage) ? Storage
                : type == typeof(NewGameViewModel) ? new NewGameViewModel()
                : (object)null;
        }

        public class NamedImages : IGraphics
        {
            public Size CardSize { get { return new Size(80, 112); } }
            public object ImageForCard(Card card) { return card.ToString(); }
            public object ImageForEmptyCue(EmptyPileCue emptyCue) { return emptyCue.ToString(); }
        }

        public class MemoryStorage : IStorage
        {
            public readonly List<RecordOfPlay> Records = new List<RecordOfPlay>();
            public void AugmentHistory(RecordOfPlay record)
            {
                // Stores a field-by-field copy, so later changes to the caller's record do not
                // alter what was stored.
                Records.Add(new RecordOfPlay { Id = record.Id, GameId = record.GameId, GameNumber = record.GameNumber, PlayerId = record.PlayerId, TimeStarted = record.TimeStarted, Duration = record.Duration, TotalMoves = record.TotalMoves, Outcome = record.Outcome });
            }
            /// <summary>
            /// ToList takes a snapshot, so records added after the call do not appear in the
            /// returned sequence.
            /// </summary>
            public IEnumerable<RecordOfPlay> HistoryOfPlayForGame(Guid gameId) { return Records.Where(record => record.GameId == gameId).ToList(); }
        }

        /// <summary>
        /// Answers an option dialog with the option at Answer, and the game browser by playing the
        /// game named Choose, or cancelling when it is null.
        /// </summary>
        public class AnsweringWindowManager : IWindowManager
        {
            public int Answer;
            public string Choose;
            public int DialogsShown;

            public Task<bool?> ShowDialogAsync(object rootModel)
            {
                // Counted before the dialog is answered, so cancelled browsers count as well.
                DialogsShown++;
                var browser = rootModel as GameBrowserViewModel;
                // Any model other than the browser is taken to be an OptionDialog whose option at
                // index Answer is executed; Answer must be a valid index into its Options.
                if (browser == null)
                {
                    ((OptionDialog)rootModel).Options[Answer].Action.Execute(null);
                    return Task.FromResult<bool?>(null);
                }
                if (Choose == null)
                {
                    browser.Cancel();
                    return Task.FromResult<bool?>(false);
                }
                // Single throws unless exactly one listed game has that Name, so a misspelt Choose
                // fails the test loudly.
                browser.SelectedGame = browser.Games.Single(game => game.Name == Choose);
                browser.Play();
                return Task.FromResult<bool?>(true);
            }

            public Task ShowWindowAsync(object rootModel) { return Task.FromResult(0); }
        }
    }
}
