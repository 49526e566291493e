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
                Records.Add(new RecordOfPlay { Id = record.Id, GameId = record.GameId, GameNumber = record.GameNumber, PlayerId = record.PlayerId, TimeStarted = record.TimeStarted, Duration = record.Duration, TotalMoves = record.TotalMoves, Outcome = record.Outcome });
            }
            public IEnumerable<RecordOfPlay> HistoryOfPlayForGame(Guid gameId) { return Records.Where(record => record.GameId == gameId).ToList(); }
        }

        /// <summary>Answers each dialog by choosing the option at the given index.</summary>
        public class AnsweringWindowManager : IWindowManager
        {
            public int Answer;
            public int DialogsShown;

            public Task<bool?> ShowDialogAsync(object rootModel)
            {
                DialogsShown++;
                ((OptionDialog)rootModel).Options[Answer].Action.Execute(null);
                return Task.FromResult<bool?>(null);
            }

            public Task ShowWindowAsync(object rootModel) { return Task.FromResult(0); }
        }
    }
}
