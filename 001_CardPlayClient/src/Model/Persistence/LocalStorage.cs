/*
 * Stores and reads the history of play in a database, opening and disposing a new DataContext
 * inside each call. CurrentPlayer returns a player with a fixed id and creates and saves it on
 * first use. AugmentHistory saves a record against that player, and HistoryOfPlayForGame reads
 * back every saved play for one game id.
 */
namespace CardPlay.Client.Model.Persistence
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class LocalStorage : IStorage
    {
        /// <summary>
        /// Each read opens its own context and may write to the database, and the entity it returns
        /// belongs to a context that is already disposed.
        /// </summary>
        public static Player CurrentPlayer
        {
            get
            {
                var   id   = new Guid("{21353869-E4B1-4451-9169-D402E0620BE4}");
                using var   ctx  = new DataContext();
                var   player = ctx.Players.Find(id);

                if (player == null)
                {
                    player = new Player
                            {
                                Id          = id,
                                DisplayName = "John Smith"
                            };

                    ctx.Players.Add(player);
                    ctx.SaveChanges();
                }

                return player;
            }
        }

        public void AugmentHistory(RecordOfPlay record)
        {
            using var ctx  = new DataContext();

            GamePlay  play = record;

            // The player is found again in this context because the entity from CurrentPlayer came
            // from a disposed context and is not tracked here.
            play.Player = ctx.Players.Find(CurrentPlayer.Id);

            ctx.History.Add(play);
            ctx.SaveChanges();
        }

        public IEnumerable<RecordOfPlay> HistoryOfPlayForGame(Guid gameId)
        {
            using var ctx = new DataContext();

            var plays = from p in ctx.History where p.IdOfGame == gameId select p;

            // The query is materialised before mapping, so conversion to records runs in memory
            // and not in the database, and before the context is disposed.
            return (from p in plays.ToArray()
                    select p.ToRecordOfPlay()
                   ).ToArray();
        }
    }
}
