using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.CardModel;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.YukonVariants
{
  [Game("d26c6bd4-e392-4449-a431-1a4d28c0c19a", Yukon.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class RussianSolitaire : Yukon
  {
    public RussianSolitaire()
    {
      // Tableaus build down in rank within the same suit; the deal and pickup rules come from
      // Yukon.
      TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
    }

  }
}
