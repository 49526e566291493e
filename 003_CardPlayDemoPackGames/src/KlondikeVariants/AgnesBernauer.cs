using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Represents the rules and switchable aspects of AgnesSorel inspired game families.
  /// </summary>
  /// <remarks>This game family is based on the instructions found at:
  /// http://en.wikipedia.org/wiki/Agnes_Sorel_(game).</remarks>
  [Game("15f431d4-02f2-4eef-9c7d-586009c3b928", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class AgnesBernauer : AgnesSorel
  {
    /// <summary>
    /// Construct a new AgnesBernauer based state.
    /// </summary>
    public AgnesBernauer()
    {
      // Seven reserves are the default; subclasses may change the number.
      TotalReserves = 7;
      // Stock deals go to the reserves rather than the tableaus.
      DealOutPattern = "reserve.*";
      TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
    }

    /// <summary>
    /// The total number of reserves managed by the game.
    /// </summary>
    protected int TotalReserves { get; set; }

    /// <summary>
    /// Gets the initial pile names in order, which determines how the associated state is presented. The names depend on the
    /// specified total reserves.
    /// </summary>
    protected override IEnumerable<string> InitialPileNames
    {
      get { return base.InitialPileNames.Concat(NamesOfReserves); }
    }

    /// <summary>
    /// Reserve names are limited to TotalReserves and are used both for layout and for dealing.
    /// </summary>
    protected IEnumerable<string> NamesOfReserves
    {
      get { return StandardPileNames.Reserves.Take(TotalReserves); }
    }

    /// <summary>
    /// Called to override the way the tableau piles are getting presened in the app.
    /// </summary>
    protected override ILayoutSite CreateTableauPresentation(IPresentationContext presentation)
    {
      var reserveStyle = new VisualTraits()
      {
        EmptyCue = () => EmptyPileCue.Outlined,
        Arrangement = CardArrangement.StackSquare,
        ContentFit = ContentFit.FitHeight
      };

      var reservesPanel
        = presentation.AddPiles(presentation.CreateRowLayout(), NamesOfReserves, reserveStyle);

      // The reserve row is given one card height plus spacing even when empty, so the tableau row
      // does not move up.
      reservesPanel.MinimumSize = new Size(0, presentation.Metrics.CardSize.Height + presentation.Metrics.MaxSpacingDown);
      reservesPanel.HorizontalContentAlignment = HorizontalAlignment.Center;

      var tableauPanel = new GridLayout {Columns = 1, Rows = 2};

      // Add the row of reserves above the tableaus
      tableauPanel.Add(reservesPanel);

      // Add tableaus below the cells
      tableauPanel.Add(presentation.AddTableauPiles(this, presentation.CreateRowLayout()));

      return tableauPanel;
    }

    /// <summary>
    /// Deals a card to each reserve before the base deal.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      // Reserves receive their cards before the foundation card and the tableaus are dealt.
      script.DealCardToEach(NamesOfReserves);
      base.PrepareDealScript(script);
    }

    /// <summary>
    /// Overridden to allow any card but one of the foundation base rank on an empty tableau.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // Any card except the foundation base rank may fill an empty tableau.
      return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
    }
  }
}
