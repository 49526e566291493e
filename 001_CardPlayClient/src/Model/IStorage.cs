/*
 * Contract for appending records of play and reading back one game's history by Guid.
 */
using System;
using System.Collections.Generic;

namespace CardPlay.Client.Model {
    public interface IStorage {
        void AugmentHistory(RecordOfPlay record);

        IEnumerable<RecordOfPlay> HistoryOfPlayForGame(Guid gameId);
    }
}
