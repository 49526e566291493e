/*
 * Checks the permission rules. It uses the game's Regulations as TestGame registers them, and a
 * fresh PlayingRules whose registrations are added, replaced and reverted. The alias Rules names
 * the Action class that holds the condition helpers.
 */
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using Xunit;
using Rules = CardPlay.Model.GameModel.Actions.Action;

namespace CardPlay.Tests.Model
{
    public class RulesTests
    {
        [Fact]
        public void GameRulesPermitOnlyWhereAndWhenRegistered()
        {
            var game = TestGame.Dealt(3);
            var stock = game["stock"];

            Assert.True(game.Regulations.Permit(new DealAction(game, stock.Top, game["waste"].Location)));
            Assert.False(game.Regulations.Permit(new FlipCardAction(game, stock.Top)));
            Assert.False(game.Regulations.Permit(new FlipCardAction(game, game["tableau.1"].Top)));
            Assert.True(game.Regulations.Permit(new RemovePileAction(game, game["tableau.1"].Top)));
            // Index 1 is not the top of tableau.1, so removing from there is refused.
            Assert.False(game.Regulations.Permit(new RemovePileAction(game, new PartLocation("tableau.1", 1))));
        }

        [Fact]
        public void RegisteringAgainReplacesAndRevertRemoves()
        {
            var game = TestGame.Dealt(3);
            var flipAtTableau = new FlipCardAction(game, new PartLocation("tableau.1", 0));
            var flipAtStock = new FlipCardAction(game, game["stock"].Top);
            var rules = new PlayingRules();

            // This first registration allows flips only on face-up cards. The card at index 0 of
            // tableau.1 is face down, so the flip is refused.
            rules.At("tableau.*").Permit<FlipCardAction>().When(Rules.IsActingOnFaceUpCard);
            Assert.False(rules.Permit(flipAtTableau));

            // Registering again for the same pattern replaces the condition. The stock is outside
            // "tableau.*", so flipping there is still refused.
            rules.At("tableau.*").ConditionallyPermit<FlipCardAction>(Rules.IsActingOnFaceDownCard);
            Assert.True(rules.Permit(flipAtTableau));
            Assert.False(rules.Permit(flipAtStock));

            // A registration without At applies to any pile, so the flip at the stock is now
            // permitted.
            rules.Permit<FlipCardAction>().When(action => true);
            Assert.True(rules.Permit(flipAtStock));

            // Revert removes the tableau rule and Never closes the general one, so both flips are
            // refused.
            rules.At("tableau.*").Revert<FlipCardAction>();
            rules.Permit<FlipCardAction>().Never();
            Assert.False(rules.Permit(flipAtTableau));
            Assert.False(rules.Permit(flipAtStock));
        }
    }
}
