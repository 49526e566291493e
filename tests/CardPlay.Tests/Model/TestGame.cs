/*
 * Builds a small, repeatable game for tests. The constructor sets the tableau count, and the deal
 * script places cards into named piles. Dealt runs the deal from a seeded sequence, so the same
 * seed always gives the same layout.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

namespace CardPlay.Tests.Model
{
    /// <summary>A small game on the standard base: two tableaus, an ace on the first foundation, the rest in the stock.</summary>
    public class TestGame : StandardCardGame
    {
        public TestGame()
        {
            TotalTableaus = 2;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            return null;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.Deal("2 down;up").To("tableau.1");
            script.Deal("3 down,1 up").To("tableau.2");
            script.Deal("face(hearts ace) up").To("foundation.1");
            // This must come after the targeted deals so that the stock takes only the cards still
            // left.
            script.DealRemainingFaceDownTo("stock");
        }

        protected override void OnTransactionEnding()
        {
            // Runs as each transaction ends, for every pile whose name matches "tableau.*".
            this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
        }

        public static TestGame Dealt(int seed)
        {
            var game = new TestGame();
            // A fresh SeededSequence rebuilds its Random from the seed, so equal seeds give
            // identical deals.
            game.Deal(new SeededSequence(seed));
            return game;
        }
    }
}
