using System.ComponentModel.Composition;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.SpiderVariants
{
  [Game("30a7b568-dcbd-4248-9fb2-527a3a32f1df", Spiderette.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
  public class LittleSpider : StandardCardGame
  {
    #region Configuring
    public LittleSpider()
    {
      MaximumDeals = 1; // Cannot redeal unplayable waste cards.
      TotalTableaus = 8;
      TotalFoundations = 4;
      TableauBuildSequence = CardFaceSequence.AnySuitAdjacentRank;
    }
    #endregion

    #region Presentation
    /// <summary>
    /// Creates the overall layout of the playing surface.
    /// </summary>
    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      // Create general visual traits.
      var tableauStyle = StandardStyles.Tableau;
      tableauStyle.Arrangement = CardArrangement.StackSquare;
      var foundationStyle = StandardStyles.Foundation;
      foundationStyle.UpdateBaseCues = (pile, cues) => {
        // Set the expected rank.
        bool isDescending = StandardPileNames.GetOrdinal(pile) > 2;
        cues.SetRankCue(isDescending ? Rank.King : Rank.Ace);
        var suitColor = FoundationSuitColorOf(pile);
        if (suitColor == null)
          cues.SetFoundationSuitCue(this, "foundation.*");
        else
        {
          // Once colors are fixed, a foundation may take only suits of its color that its paired
          // foundations do not already hold.
          var piles = this.NonEmptyPilesNamed(StandardPileNames.RangePatternForFoundations(isDescending ? 3 : 1, 2));
          cues.SetFoundationSuitCue(piles, ((SuitColor)suitColor).MatchingSuits());
        }
      };

      // Note: This doesn't try to parameterize the layout so it can lay out cards n wide. Fixed at 4 across.

      // Create top row of tableaus.
      var topRow = presentation.CreateRowLayout(HorizontalAlignment.Left);
      presentation.AddPiles(topRow, NamesOfTableaus.Take(4), tableauStyle);

      // Create middle row of foundations.
      var foundationsRow = presentation.CreateRowLayout(HorizontalAlignment.Left);
      presentation.AddPiles(foundationsRow, NamesOfFoundations, foundationStyle);

      // Create bottom row of tableaus.
      var bottomRow = presentation.CreateRowLayout(HorizontalAlignment.Left);
      presentation.AddPiles(bottomRow, NamesOfTableaus.Skip(4), tableauStyle);

      // Create column to hold the three rows.
      var mainColumn = presentation.CreateColumnLayout(VerticalAlignment.Center);
      mainColumn.Add(topRow);
      mainColumn.Add(foundationsRow);
      mainColumn.Add(bottomRow);

      // Create row for main column + create stock visual.
      var mainRow = presentation.CreateRowLayout(HorizontalAlignment.Left);
      mainRow.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));
      mainRow.Add(mainColumn);
      return mainRow;
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Deals all cards face down to the stock.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      script.DealRemainingFaceDownTo("stock");
    }

    /// <summary>
    /// Lets the user click the top of the stock to deal a row onto the tableau.
    /// </summary>
    protected override IAction QueryActionAt(PartLocation location)
    {
      var card = CardAt(location);
      if (card == null)
        return null;

      // Only the top card of the stock deals out a row; any other card uses the default actions.
      if (!location.Matches("stock") || location != this["stock"].Top)
        return base.QueryActionAt(location);

      return new DealOutTableauAction(this, location);
    }

    /// <summary>
    /// Allow picking up only the top card, if it is face up.
    /// </summary>
    protected override bool AllowedToPickupAtTableau(RemovePileAction action)
    {
      return action.IsActingOnFaceUpTopCard();
    }

    /// <summary>
    /// Verifies building the foundation is legal.
    /// </summary>
    protected override bool AllowedToBuildFoundation(MovePileAction action)
    {
      // Before the stock is dealt, cards from the bottom row only go to the foundation above them.
      if (!IsStockDealt && action.SourcePile.Location.Matches(StandardPileNames.RangePatternFor("tableau.", 5, 4)))
      {
        int sourceOrdinal = StandardPileNames.GetOrdinal(action.SourcePile);
        int targetOrdinal = StandardPileNames.GetOrdinal(action.TargetPile);
        if (sourceOrdinal - 4 != targetOrdinal)
          return false;
      }

      // Verify the suit color matches its foundation, if one has it had previously.
      bool isDescendingFoundation = StandardPileNames.GetOrdinal(action.TargetPile) > 2;
      // The color rule applies only when starting an empty foundation; later cards are checked by
      // the build sequence.
      if (action.TargetPile.IsEmpty)
      {
        var foundationColor = FoundationSuitColorOf(action.TargetPile);
        if (foundationColor != null)
        {
          var builtColor = action.PileBeingMoved.BottomCard.Face.Suit.Color();
          if (builtColor != foundationColor)
            return false;
        }
      }

      // Verify building ascending or descending, depending.
      return (action.IsMovingSingleCard() && isDescendingFoundation)
        ? action.IsBuildingDescendingFoundation() : action.IsBuildingAscendingFoundation();
    }

    /// <summary>
    /// Prohibits building empty tableau piles.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // Empty tableau piles are never refilled in this game.
      return false;
    }

    /// <summary>
    /// Allows building tableaus only once the stock has been dealt.
    /// </summary>
    protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
    {
      // Before the stock is dealt out, tableaus can only feed foundations.
      return IsStockDealt && action.IsBuilding(TableauBuildSequence);
    }
    #endregion

    #region Utility
    /// <summary>
    /// Gets the suit color to which this pile is limited, or null if the color has not been determined yet.
    /// </summary>
    private SuitColor? FoundationSuitColorOf(CardPile pile)
    {
      // Until some foundation is started, neither half has a color, so no color limit applies.
      var isFoundationSuitOnRightRed = IsFoundationSuitOnRightRed;
      if (isFoundationSuitOnRightRed == null)
        return null;
      bool isDescendingFoundation = StandardPileNames.GetOrdinal(pile) > 2;
      // The ascending and descending pairs always hold opposite colors: if the right pair is red,
      // the left pair is black.
      return (isDescendingFoundation == isFoundationSuitOnRightRed) ? SuitColor.Red : SuitColor.Black;
    }

    /// <summary>
    /// Gets whether the suits of the descending foundation piles are red, or null if the colors has not been determined yet.
    /// </summary>
    private bool? IsFoundationSuitOnRightRed
    {
      get
      {
        if (!this.NonEmptyPilesNamed("foundation.*").Any())
          return null; // Other colors aren't known yet.

        var ascendingPiles = this.NonEmptyPilesNamed(StandardPileNames.RangePatternForFoundations(1, 2));
        var descendingPiles = this.NonEmptyPilesNamed(StandardPileNames.RangePatternForFoundations(3, 2));
        // Right-hand red is inferred from either a black card on the left or a red card on the
        // right.
        return ascendingPiles.Any(foundation => foundation.BottomCard.Face.Suit.Color() == SuitColor.Black)
          || descendingPiles.Any(foundation => foundation.BottomCard.Face.Suit.Color() == SuitColor.Red);
      }
    }

    /// <summary>
    /// Gets whether we're in the second part of the play where stock has been dealt.
    /// </summary>
    private bool IsStockDealt
    {
      // The stock counts as dealt once it is empty; it is only emptied by dealing rows onto the
      // tableaus.
      get { return this["stock"].IsEmpty; }
    }
    #endregion
  }
}
