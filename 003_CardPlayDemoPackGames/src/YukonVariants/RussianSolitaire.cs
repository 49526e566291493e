using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.CardModel;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.YukonVariants
{
  public class RussianSolitaire : Yukon
  {
    public RussianSolitaire()
    {
      // Tableaus build down in rank within the same color; the deal and pickup rules come from
      // Yukon.
      TableauBuildSequence = CardFaceSequence.SameColorDescendingRank;
    }

  }
}
