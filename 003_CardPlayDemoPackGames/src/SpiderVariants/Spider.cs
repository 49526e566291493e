/*
 * Runs the Spiderette rules with two decks, ten tableaus and its own deal.
 */
namespace CardPlay.DemoPack.Games.SpiderVariants
{
    using Model.CardModel;
    using Model.GameModel;

    [Game("a82676ad-c0ea-46c4-8776-2a5ab96fb421", Spiderette.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Spider : Spiderette
    {
        public const string Tableau9 = "tableau.9";
        public const string Tableau10 = "tableau.10";

        public Spider()
        {
            TotalDecks = 2;
            TotalTableaus = 10;
        }

        protected override IDealAction CreateDealScript()
        {
            var script = new DealScript();
            // Four tableaus get five down and one up (24 cards), six get four down and one up (30
            // cards), and the stock takes 50, totalling 104 for two decks.
            script.Deal("5 down;up").To("tableau.1");
            script.Deal("5 down;up").To("tableau.2");
            script.Deal("5 down;up").To("tableau.3");
            script.Deal("5 down;up").To("tableau.4");
            script.Deal("4 down;up").To("tableau.5");
            script.Deal("4 down;up").To("tableau.6");
            script.Deal("4 down;up").To("tableau.7");
            script.Deal("4 down;up").To("tableau.8");
            script.Deal("4 down;up").To(Tableau9);
            script.Deal("4 down;up").To(Tableau10);
            script.Deal(";;;;;;;;;;50 down").To("stock");
            return script.Compile();
        }
    }
}
