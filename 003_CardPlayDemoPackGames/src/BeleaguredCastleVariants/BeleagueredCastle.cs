using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.BeleaguredCastleVariants
{
  [Game("44b3572f-b30b-406e-ac38-6f79dd92f943", BeleagueredCastle.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class BeleagueredCastle : StandardCardGame
  {
    #region Shared state
    /// <summary>
    /// The name of the game family, shared by variants.
    /// </summary>
    public const string FamilyName = "Beleaguered Castle";
    #endregion

    #region Constructing
    public BeleagueredCastle()
    {
      TotalFoundations = 4;
      TotalTableaus = 8;
      TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
    }

    /// <summary>
    /// Creates the visual structure of the playing surface.
    /// </summary>
    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      // Each side column is kept at least four cards wide, so its piles have room to fan their
      // cards sideways.
      var minColumnSize = new Size(presentation.Metrics.CardSize.Width * 4, presentation.Metrics.CardSize.Height);

      // All panels side-by-side.
      var top = new SideBySideLayout
      {
        Direction = SpreadDirection.Horizontal,
        HorizontalContentAlignment = HorizontalAlignment.Center,
        VerticalContentAlignment = VerticalAlignment.Center,
        MinimumSpacing = presentation.Metrics.MinSpacingAcross
      };

      // Left-to-right columns of listing piles.
      var leftSide = CreateColumnLayout(presentation);
      // Panels are added left to right: left tableaus, foundations, then right tableaus.
      top.Add(leftSide);

      // Declare each tableau piles.
      var tableaus_1234 = new VisualTraits
      {
        EmptyCue = () => EmptyPileCue.None,
        Arrangement = CardArrangement.StackRightToLeft,
        HorizontalAlignment = HorizontalAlignment.Stretch,
        ContentFit = ContentFit.Ignore
      };
      leftSide.MinimumSize = minColumnSize;
      presentation.AddPiles(leftSide, new[] { "tableau.1", "tableau.2", "tableau.3", "tableau.4" }, tableaus_1234);

      // Middle column of foundation piles.
      var midline = CreateColumnLayout(presentation);
      top.Add(midline);

      // Declare each foundation pile.
      presentation.AddFoundationPiles(this, midline, FoundationBaseRank);

      // Right-to-left column of listing piles.
      var rightSide = CreateColumnLayout(presentation);
      top.Add(rightSide);

      // Declare each tableau piles.
      var tableaus_5678 = new VisualTraits
      {
        EmptyCue = () => EmptyPileCue.None,
        Arrangement = CardArrangement.StackLeftToRight,
        ContentFit = ContentFit.Ignore
      };
      rightSide.MinimumSize = minColumnSize;
      presentation.AddPiles(rightSide, new[] { "tableau.5", "tableau.6", "tableau.7", "tableau.8" }, tableaus_5678);

      return top;
    }
    #endregion

    #region Overrides
    protected override void PrepareDealScript(DealScript script)
    {
      // Deal a base card to each foundation pile.
      script.DealAcesTo(NamesOfFoundations, CardOrientation.FaceUp);

      // Deal six up cards to each tableau pile.
      script.DealToEach(NamesOfTableaus, "6 up");
    }
    #endregion

    #region Utility
    /// <summary>
    /// Creates the layout appropriate for a vertical column of tableau piles.
    /// </summary>
    private static SideBySideLayout CreateColumnLayout(IPresentationContext presentation)
    {
      return new SideBySideLayout
      {
        Direction = SpreadDirection.Vertical,
        MinimumSpacing = presentation.Metrics.MinSpacingDown,
        VerticalContentAlignment = VerticalAlignment.Top
      };
    }
    #endregion
  }
}
