/*
 * Defines the base game of its family: five tableaus that build down regardless of suit, a stock
 * and waste, and one pass dealing one card at a time. CreatePresentation places the stock and
 * waste in a vertical column beside a 3 by 3 grid, with the foundations in the corners and the
 * tableaus on the edges and in the centre. PrepareDealScript fills the foundations through the
 * virtual PrepareDealScriptForFoundations hook first. It then deals one face-up card per tableau
 * and sends the rest to the stock, so subclasses need to change only the foundation step.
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
  [Game("81a26eef-db80-42b2-b704-0cc278f21325", FourSeasons.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
  public class FourSeasons : StandardCardGame
  {
    public const string FamilyName = "Four Seasons";

    public FourSeasons()
    {
      NamesOfAdditionalPiles.AddRange(new[] { "stock", "waste" });
      CardsPerDeal = 1;
      MaximumDeals = 1;
      TotalTableaus = 5;
      TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
    }

    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      var rootLayout = presentation.CreateRowLayout();
      var miscLayout = presentation.CreateStockWasteLayout(this, SpreadDirection.Vertical);
      rootLayout.Add(miscLayout);
      miscLayout.Direction = SpreadDirection.Vertical;


      // major laout is a grid
      var grid = new UniformGridLayout() { Columns = 3, Rows = 3 };
      rootLayout.Add(grid);

      // Each cell is a card plus twice the minimum spacing in both directions; a 71 by 96 card
      // with spacing 4 gives 79 by 104.
      var cellSize = presentation.Metrics.CardSize + new Size(presentation.Metrics.MinSpacingAcross * 2, presentation.Metrics.MinSpacingAcross * 2);

      // The alignments pull each pile toward the grid's centre: foundation.1 in the first cell
      // sits right and bottom, and foundation.4 in the last cell sits left and top.
      grid.Add(presentation.CreatePileVisual("foundation.1", AugmentStyle(presentation, HorizontalAlignment.Right, VerticalAlignment.Bottom, cellSize)));
      grid.Add(presentation.CreatePileVisual("tableau.1", AugmentStyle(presentation, HorizontalAlignment.Center, VerticalAlignment.Top, cellSize, false)));
      grid.Add(presentation.CreatePileVisual("foundation.2", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Bottom, cellSize)));

      grid.Add(presentation.CreatePileVisual("tableau.2", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Center, cellSize, false)));
      grid.Add(presentation.CreatePileVisual("tableau.3", AugmentStyle(presentation, HorizontalAlignment.Center, VerticalAlignment.Center, cellSize, false)));
      grid.Add(presentation.CreatePileVisual("tableau.4", AugmentStyle(presentation, HorizontalAlignment.Right, VerticalAlignment.Center, cellSize, false)));

      grid.Add(presentation.CreatePileVisual("foundation.3", AugmentStyle(presentation, HorizontalAlignment.Right, VerticalAlignment.Top, cellSize)));
      grid.Add(presentation.CreatePileVisual("tableau.5", AugmentStyle(presentation, HorizontalAlignment.Center, VerticalAlignment.Bottom, cellSize, false)));
      grid.Add(presentation.CreatePileVisual("foundation.4", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Top, cellSize)));

      return rootLayout;
    }

    protected override void PrepareDealScript(DealScript script)
    {
      // Foundation cards come off the pack first, and the stock takes whatever is left after the
      // tableaus.
      PrepareDealScriptForFoundations(script);
      script.DealToEach(NamesOfTableaus, "up");
      script.DealRemainingFaceDownTo("stock");
    }

    protected virtual void PrepareDealScriptForFoundations(DealScript script)
    {
      script.Deal("up").To("foundation.1");
    }

    protected VisualTraits AugmentStyle(IPresentationContext presentation, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, Size minimumSize, bool isFoundation = true)
    {
      // Foundations get the repeated-rank foundation style. Tableaus reuse
      // StandardStyles.Foundation and, below, lose their empty-pile cue, so an empty tableau cell
      // shows nothing.
      VisualTraits style = isFoundation
        ? presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks)
        : StandardStyles.Foundation;

      style.MinimumSize = minimumSize;
      style.HorizontalAlignment = horizontalAlignment;
      style.VerticalAlignment = verticalAlignment;

      if (!isFoundation)
        style.EmptyCue = () => EmptyPileCue.None;

      return style;
    }
  }
}
