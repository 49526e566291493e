/*
 * Klondike played with two decks, eight foundations and nine tableaus, with MaximumDeals set to
 * two.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    [Game("7d378b7e-1ffb-4b6a-809a-0d77a1973361", Klondike.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Gargantua : Klondike
    {
        public Gargantua()
            : base()
        {
            TotalDecks = 2;
            MaximumDeals = 2;
            TotalTableaus = 9;
            TotalFoundations = 8;
        }
    }
}
