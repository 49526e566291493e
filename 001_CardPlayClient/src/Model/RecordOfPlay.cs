using System;

namespace CardPlay.Client.Model {
    /// <summary>
    /// One game played: which game and deal, by whom, when, for how long, in how many moves and
    /// with what outcome.
    /// </summary>
    public class RecordOfPlay {
        public Guid Id { get; set; }
        public Guid GameId { get; set; }
        public int GameNumber { get; set; }
        public Guid PlayerId { get; set; }
        public DateTime TimeStarted { get; set; }
        public TimeSpan Duration { get; set; }
        public int TotalMoves { get; set; }
        public GameOutcome Outcome { get; set; }
    }
}
