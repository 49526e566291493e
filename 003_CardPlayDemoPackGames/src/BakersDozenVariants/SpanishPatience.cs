using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.BakersDozenVariants
{
  public class SpanishPatience : BakersDozen
  {
    /// <summary>
    /// Foundations build up in rank regardless of suit; all other rules come from BakersDozen.
    /// </summary>
    public SpanishPatience()
    {
      FoundationBuildSequence = CardFaceSequence.AnySuitAscendingRank;
    }
  }
}
