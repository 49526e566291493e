/*
 * Deals every card face up to eight tableaus, and this script places nothing on the foundations:
 * seven cards each go to tableaus 1 to 4 and six each to tableaus 5 to 8.
 */
using CardPlay.Model;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.BeleaguredCastleVariants
{
    [Game("e7f0eb78-3714-4eb5-9569-49eb6894fedb", BeleagueredCastle.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class StreetsAndAlleys : BeleagueredCastle
    {
        protected override void PrepareDealScript(DealScript script)
        {
            script.Deal("7 up").To("tableau.1");
            script.Deal("7 up").To("tableau.2");
            script.Deal("7 up").To("tableau.3");
            script.Deal("7 up").To("tableau.4");
            // In all, 4 × 7 + 4 × 6 = 52 cards are dealt.
            script.Deal("6 up").To("tableau.5");
            script.Deal("6 up").To("tableau.6");
            script.Deal("6 up").To("tableau.7");
            script.Deal("6 up").To("tableau.8");
        }
    }
}
