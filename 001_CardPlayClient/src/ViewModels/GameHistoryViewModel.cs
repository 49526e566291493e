/*
 * Asks storage once, at construction, for the records of one game. Each record becomes a Play row,
 * in the order storage returns them. The table is not refreshed afterwards.
 */
namespace CardPlay.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CardPlay.Client.Model;
    using CardPlay.Model;
    using CardPlay.Model.Primitives;

    /// <summary>
    /// The history of play of one game, as the storage keeps it.
    /// </summary>
    public class GameHistoryViewModel
    {
        public GameHistoryViewModel(IStorage storage, IGameDescriptor game)
        {
            // The game's Id is the only key used for the lookup.
            HistoryTable = storage.HistoryOfPlayForGame(game.Id).Select(record => new Play(record)).ToList();
        }

        public IList<Play> HistoryTable { get; private set; }

        /// <summary>One game played, as the table shows it.</summary>
        public class Play
        {
            public Play(RecordOfPlay record)
            {
                Date = record.TimeStarted;
                GameNumber = record.GameNumber;
                Moves = record.TotalMoves;
                Time = record.Duration;
                // The outcome becomes text when the row is built, so it keeps the culture in
                // effect at that moment.
                Outcome = record.Outcome.ToLocalizedString();
            }

            public DateTime Date { get; private set; }

            public int GameNumber { get; private set; }

            public int Moves { get; private set; }

            public TimeSpan Time { get; private set; }

            public string Outcome { get; private set; }
        }
    }
}
