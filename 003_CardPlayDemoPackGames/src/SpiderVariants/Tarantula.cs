/*
 * Keeps the Spider deal and layout but has tableaus build down in the same colour instead of the
 * same suit.
 */
namespace CardPlay.DemoPack.Games.SpiderVariants
{
    using Model.CardModel;
    using Model.GameModel;

    [Game("8fdbf909-ce20-49e0-bdff-e6565b179b2d", Spiderette.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Tarantula : Spider
    {
        public Tarantula()
        {
            // Tableau pickups follow this sequence too, but QueryActionAt still sends a run to the
            // waste only when it is all one suit.
            TableauBuildSequence = CardFaceSequence.SameColorDescendingRank;
        }
    }
}
