/*
 * Alhambra variant with the same rules and foundations. Only tableaus matching tableau.[1-4] are
 * dealt, eleven face down under one face up; the other tableaus start empty, and the remaining
 * cards go to the stock.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.CongressVariants
{
    [Game("15710c61-59ad-4a46-a341-63aecbadf043", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class GrantsReinforcement : Alhambra
    {
        protected override void PrepareDealScript(DealScript script)
        {
            script.DealAcesTo(StandardPileNames.Foundations.Take(4), CardOrientation.FaceUp);
            script.DealRankTo(StandardPileNames.Foundations.Skip(4).Take(4), Rank.King, CardOrientation.FaceUp);
            foreach (CardPile pile in PilesNamed("tableau.[1-4]"))
            {
                script.Deal("11 down;1 up").To(pile.Name);
            }
            script.DealRemainingFaceDownTo("stock");
        }
    }
}
