/*
 * Keeps the FortyThieves rules and layout but uses thirteen tableaus, each dealt three face-up
 * cards through the inherited deal with the "3 up" format.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
  [Game("d12480e4-6d32-4113-b15d-7e2e0e9a0c20", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
  public class WaningMoon : FortyThieves
  {
    public WaningMoon()
    {
      TotalTableaus = 13;
      TableauDealFormat = "3 up";
    }
  }
}
