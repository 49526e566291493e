/*
 * Replaces the inherited deal with a fixed script. Seven piles, named tableau.1 through tableau.7,
 * each get two face-down cards and then one face-up card, and every remaining card goes face-down
 * to the stock.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
    /// <summary>
    /// A Spiderette variant that deals two face-down cards and one face-up card to each tableau.
    /// </summary>
    [Game("62baa3fa-7bda-4fe8-9286-9f7a468cd62d", Spiderette.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class WillOTheWisp : Spiderette
    {
        protected override IDealAction CreateDealScript()
        {
            var script = new DealScript();

            script.Deal("2 down;up").To("tableau.1");
            script.Deal("2 down;up").To("tableau.2");
            script.Deal("2 down;up").To("tableau.3");
            script.Deal("2 down;up").To("tableau.4");
            script.Deal("2 down;up").To("tableau.5");
            script.Deal("2 down;up").To("tableau.6");
            script.Deal("2 down;up").To("tableau.7");

            // This must follow the tableau deals so the stock receives only the cards left after
            // them.
            script.DealRemainingFaceDownTo("stock");

            return script.Compile();
        }
    }
}
