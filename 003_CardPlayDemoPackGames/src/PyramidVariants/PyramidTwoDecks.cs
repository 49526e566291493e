/*
 * Plays Pyramid with two decks and raises PyramidDepth to 10. All other rules and the layout come
 * from Pyramid.
 */
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.PyramidVariants
{
    /// <summary>A game called <em>Pyramid (two decks)</em>.</summary>
    [Game("92715486-88e9-4a39-8a76-b248a3092b0b", Pyramid.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class PyramidTwoDecks : Pyramid
    {
        /// <summary></summary>
        public PyramidTwoDecks()
        {
            TotalDecks   = 2;
            PyramidDepth = 10;
        }
    }
}
