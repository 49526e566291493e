/*
 * FourSeasons variant with three passes through the stock, tableaus that accept no builds, and
 * foundations that start with one card of each suit.
 */
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.CardModel;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Primitives;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
  [Game("0838829c-d643-445a-9515-08393f179f39", FourSeasons.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
  public class Corners : FourSeasons
  {
    public Corners()
    {
      MaximumDeals = 3;
      TableauBuildSequence = CardFaceSequence.None;
    }

    protected override void PrepareDealScriptForFoundations(DealScript script)
    {
      // Each foundation gets a card of a fixed suit, replacing the base class's single card on
      // foundation.1.
      script.Deal("face(hearts) up").To("foundation.1");
      script.Deal("face(clubs) up").To("foundation.2");
      script.Deal("face(diamonds) up").To("foundation.3");
      script.Deal("face(spades) up").To("foundation.4");
    }

    protected override void OnTransactionEnding()
    {
      // Every transaction refills empty tableaus from the stock.
      this.FillFromStockEmptyPilesMatching("tableau.*");
    }

  }
}
