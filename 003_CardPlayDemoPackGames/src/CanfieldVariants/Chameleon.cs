/*
 * Canfield variant with one pass through the stock, one card turned per deal, and three tableaus
 * that build down regardless of suit.
 */
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.CardModel;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
  [Game("199786a2-6b8b-426d-96b1-96f545293cee", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
  public class Chameleon : Canfield
  {

    public Chameleon()
    {
      MaximumDeals = 1;
      CardsPerDeal = 1;
      TotalTableaus = 3;
      TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
    }

    protected override void PrepareDealScript(DealScript script)
    {
      // The deal goes in this order: one card to foundation.1, twelve face-down cards to the
      // reserve, one card per tableau, then every remaining card to the stock.
      script.DealCardTo("foundation.1");
      script.Deal("12 down").To("reserve");
      script.DealCardToEach(NamesOfTableaus);
      script.DealRemainingFaceDownTo("stock");

    }
  }
}
