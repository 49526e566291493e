using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Represents the configurable aspects of Klondike based games of solitaire.
  /// </summary>
  [Game("4bb473a3-5d93-4f59-991a-6a6dddc49bd0", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Klondike : StandardCardGame
  {
    /// <summary>
    /// Gets the name of this family of games; useful to concrete subclasses to 
    /// refer to the default name of the family.
    /// </summary>
    public const string FamilyName = "Klondike";

    /// <summary>
    /// Construct a Klondike game (one card per deal)
    /// </summary>
    public Klondike()
    {
      // One card is turned from the stock per deal.
      CardsPerDeal = 1;
      TotalTableaus = 7;
      TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
      this.FoundationRowAlignment = HorizontalAlignment.Left;
    }

    /// <summary>
    /// Gets or sets an alignment to apply to the row of foundation visuals.
    /// </summary>
    public HorizontalAlignment FoundationRowAlignment { get; set; }

    /// <summary>
    /// Overridden to describe a new layout
    /// </summary>
    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      // The grid has one column: foundations and stock on the first row, tableaus below.
      var layout = presentation.CreateGridLayout(1, 2);

      // The foundation and right side visuals are typically attached to a common base
      var foundationPanel = new SideBySideLayout()
                              {
                                MinimumSpacing = 10, 
                                MaximumSpacing = presentation.Metrics.CardSize.Width * 3, 
                                Margin = new MarginSize(0, 0, 0, presentation.Metrics.MaxSpacingDown),
                                HorizontalContentAlignment = FoundationRowAlignment
                              };

      layout.Add(foundationPanel);

      // Add stock and waste visuals to the left of foundations
      var stockWastePanel = presentation.CreateRowLayout();
      // Stock and waste are added only if they exist, since subclasses remove one or both of them.
      if (PilesNamed("stock").Any())
        stockWastePanel.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));
      if (PilesNamed("waste").Any())
        stockWastePanel.Add(presentation.CreatePileVisual("waste", presentation.StyleForWaste()));
      // (in same panes as foundations)
      if (stockWastePanel.Children.Any())
        foundationPanel.Add(stockWastePanel);

      var foundationRow = foundationPanel.Add(presentation.CreateRowLayout());
      foundationRow.HorizontalContentAlignment = HorizontalAlignment.Right;

      presentation.AddPiles(foundationRow, NamesOfFoundations, presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks));

      var tableauLayout = CreateTableauPresentation(presentation);
      
      layout.Add(tableauLayout);

      return layout;
    }

    /// <summary>
    /// Called to create the tableau piles view that goes in the app
    /// </summary>
    protected virtual ILayoutSite CreateTableauPresentation(IPresentationContext presentation)
    {
      var tableauPanel = presentation.CreateRowLayout();
      tableauPanel.HorizontalContentAlignment = HorizontalAlignment.Right;
      return presentation.AddTableauPiles(this, tableauPanel);
    }

    /// <summary>
    /// Deals the tableaus and puts the remaining cards face down on the stock.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      DealToTableau(script);
      script.DealRemainingFaceDownTo("stock");
    }

    /// <summary>
    /// Directs how cards should be dealt to the tableaux, allowing derived classes to direct
    /// cards face up.
    /// </summary>
    protected void DealToTableau(DealScript script, CardOrientation buriedOrientation = CardOrientation.FaceDown)
    {
      // Tableau i gets i-1 buried cards plus one face-up card. For example, tableau 3 is dealt
      // "down;down;up".
      var buried = buriedOrientation == CardOrientation.FaceDown ? "down;" : "up;";
      // Each tableau gets its buried cards and one face up card on top
      for (int i = 1; i <= TotalTableaus; i++)
        script.Deal(string.Join("", Enumerable.Repeat(buried, i - 1)) + "up").To("tableau." + i);
    }

    /// <summary>
    /// Overrides the method to test whether picking up a pile to the tableau at a given
    /// offset is legal.
    /// </summary>
    protected override bool AllowedToPickupAtTableau(RemovePileAction action)
    {
      // In this game it is possible to move tops of piles as well
      return action.IsActingOnFaceUpTopPileInSequence(TableauBuildSequence);
    }

    /// <summary>
    /// Tests whether a tableau can be placed on an empty pile; for klondike if the king
    /// can be fused.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // Only a run headed by a king may fill an empty tableau.
      return action.PileBeingMoved.BottomCard.Rank == Rank.King;
    }

    /// <summary>
    /// Overrides to turn faced down cards in the middle of the tableaux upside down
    /// once they are uncovered.
    /// </summary>
    protected override void OnTransactionEnding()
    {
      // Any face-down card left on top of a tableau after a move is turned up.
      this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
    }
  }
}
