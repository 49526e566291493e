/*
 * Keeps the BakersDozen layout and deal and changes only the foundation rule, so foundations build
 * up in rank regardless of suit.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.BakersDozenVariants
{
  [Game("8d1a3e25-f429-4131-b17d-3c9e7e5e37c4", GoodMeasure.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class SpanishPatience : BakersDozen
  {
    public SpanishPatience()
    {
      FoundationBuildSequence = CardFaceSequence.AnySuitAscendingRank;
    }
  }
}
