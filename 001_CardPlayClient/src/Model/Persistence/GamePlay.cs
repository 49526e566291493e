/*
 * Holds one stored play of a game as plain columns, with the outcome kept as an int and times
 * derived from the start time and elapsed seconds. It converts to a RecordOfPlay, and the implicit
 * operator converts back, but that direction leaves Player unset.
 */
namespace CardPlay.Client.Model.Persistence
{
   using System;

   public class GamePlay
   {
      public Guid Id { get; set; }
      public Guid IdOfGame { get; set; }
      public int Seed { get; set; }
      public DateTime TimeStarted { get; set; }
      public int TotalSecondsInPlay { get; set; }
      public int TotalMoves { get; set; }
      public int PersistedOutcomeOfPlay { get; set; }
      
      #region Derived properties

      /// <summary>
      /// This is just TotalSecondsInPlay as a TimeSpan, reached by going through TimeFinished.
      /// </summary>
      public TimeSpan DurationOfPlay { get { return TimeFinished - TimeStarted; } }  
      public DateTime TimeFinished { get { return this.TimeStarted.AddSeconds(this.TotalSecondsInPlay); } }

      public GameOutcome OutcomeOfPlay
      {
         // The cast does not check that the stored number is a defined GameOutcome value.
         get { return (GameOutcome)this.PersistedOutcomeOfPlay; }
         set { this.PersistedOutcomeOfPlay = (int)value; }
      }
      #endregion 

      public virtual Player Player { get; set; }

      public RecordOfPlay ToRecordOfPlay()
      {
         return new RecordOfPlay()
         {
            Id = this.Id,
            GameId = this.IdOfGame,
            GameNumber = this.Seed,
            PlayerId = this.Player.Id,
            TimeStarted = this.TimeStarted,
            Duration = TimeSpan.FromSeconds( this.TotalSecondsInPlay ),
            TotalMoves = this.TotalMoves,
            Outcome = this.OutcomeOfPlay
         };
      }

      public static implicit operator GamePlay( RecordOfPlay record )
      {
         return new GamePlay()
         {
            Id = record.Id,
            IdOfGame = record.GameId,
            Seed = record.GameNumber,
            TimeStarted = record.TimeStarted,
            TotalSecondsInPlay = (int)record.Duration.TotalSeconds,
            TotalMoves = record.TotalMoves,
            OutcomeOfPlay = record.Outcome
         };
      }
   }
}
