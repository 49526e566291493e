using System;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack
{
    /// <summary>
    /// Marks a class as a game of this package and describes it. The Id must never change, since
    /// the history of play is stored by it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class GameAttribute : Attribute
    {
        public GameAttribute(string id, string family, int numberOfDecks, LevelOfSkill levelOfSkill, LevelOfDifficulty levelOfDifficulty, DurationOfPlay typicalPlayingTime)
        {
            Id = new Guid(id);
            Family = family;
            NumberOfDecks = numberOfDecks;
            LevelOfSkill = levelOfSkill;
            LevelOfDifficulty = levelOfDifficulty;
            TypicalPlayingTime = typicalPlayingTime;
        }

        public Guid Id { get; private set; }

        public string Family { get; private set; }

        public int NumberOfDecks { get; private set; }

        public LevelOfSkill LevelOfSkill { get; private set; }

        public LevelOfDifficulty LevelOfDifficulty { get; private set; }

        public DurationOfPlay TypicalPlayingTime { get; private set; }
    }
}
