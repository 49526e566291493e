using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
  public class WaningMoon : FortyThieves
  {
    public WaningMoon()
    {
      // Thirteen tableaus with three face-up cards each.
      TotalTableaus = 13;
      TableauDealFormat = "3 up";
    }
  }
}
