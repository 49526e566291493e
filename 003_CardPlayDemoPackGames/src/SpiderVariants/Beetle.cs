/*
 * Makes a Spider variant with its own deal script, which gives ten tableaus only face-up cards:
 * five on each of the first four and four on each of the other six. All cards left over go
 * face-down to the stock.
 */
namespace CardPlay.DemoPack.Games.SpiderVariants {
	using CardPlay.Model.CardModel;
	using CardPlay.Model.GameModel;
	using CardPlay.Model.GameModel.Presentation;
	using CardPlay.Model.Layout;
	using CardPlay.Model.Primitives;
    using CardPlay.Model.GameModel.Actions;

	[Game("11817df7-260a-43bb-be72-b3e5ad16e0f8", Spiderette.FamilyName, 2, LevelOfSkill.ChanceOnly, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
	public class Beetle : Spider {
        /// <summary>
        /// Builds and compiles a fresh script here, placing 20 cards on the first four tableaus and
        /// 24 on the other six, 44 face-up cards in all.
        /// </summary>
        protected override IDealAction CreateDealScript() {
            DealScript script = new DealScript();
            script.Deal("5 up").To("tableau.1");
            script.Deal("5 up").To("tableau.2");
            script.Deal("5 up").To("tableau.3");
            script.Deal("5 up").To("tableau.4");

            script.Deal("4 up").To("tableau.5");
            script.Deal("4 up").To("tableau.6");
            script.Deal("4 up").To("tableau.7");
            script.Deal("4 up").To("tableau.8");
            // The last two tableaus are addressed through Tableau9 and Tableau10 rather than
            // literal names.
            script.Deal("4 up").To(Tableau9);
            script.Deal("4 up").To(Tableau10);

            script.DealRemainingFaceDownTo("stock");
            return script.Compile();
        }
	}
}
