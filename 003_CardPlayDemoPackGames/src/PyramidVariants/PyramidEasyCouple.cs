/*
 * Pyramid variant that lets a covered card pair with the card covering it.
 */
using System.Linq;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.PyramidVariants
{
    [Game("abad4a4c-7db3-45fc-8369-418e8297bae0", Pyramid.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class PyramidEasyCouple : Pyramid
    {
        protected override bool IsExposedPyramidLocation(PartLocation location)
        {
            // covering card is ok if selected
            PartLocation[] cover = CoveringCardsAt(location).ToArray();
            // A card also counts as exposed when exactly one covering card remains and that card
            // is already selected.
            return !cover.Any() || cover.Length == 1 && Selection.Contains(cover.First());
        }
    }
}
