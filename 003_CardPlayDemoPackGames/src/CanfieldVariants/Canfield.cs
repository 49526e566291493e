using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using System.Linq;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
  /// <summary>
  /// Represents the rules and switchable aspects of the "Canfield" game family.
  /// </summary>
  /// <remarks>Written from the description on http://en.wikipedia.org/wiki/Canfield_(solitaire).</remarks>
  [Game("5421e604-f590-4d95-9389-e2680893f9b0", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
  public class Canfield : StandardCardGame
  {
    /// <summary>
    /// The name of the game family whose rules this state object represents.
    /// </summary>
    public const string FamilyName = "Canfield";

    /// <summary>
    /// Create a Canfield game, making the specified settings.
    /// </summary>
    public Canfield()
    {
      // The single reserve is addressed by the bare name "reserve" elsewhere in this class, while
      // rules match it as "reserve.*".
      NamesOfAdditionalPiles.Add("reserve");
      AutoPlayReserve = true;
      TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
    }

    /// <summary>
    /// Called to create a data structure that describe how the state's pile presentation views should be laid out.
    /// </summary>
    /// <param name="presentation">The presentation context object that facillitates the task.</param>
    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      var spread = SpreadDirection.Horizontal;

      // There are two columns: stock, waste and reserve on the left, and foundations over tableaus
      // on the right.
      var grid = presentation.CreateGridLayout(2, 1);

      // Join the piles on the left (stock, waste, reserve) in a column
      var left = presentation.CreateColumnLayout();
      grid.Add(left);

      left.Add(presentation.CreateStockWasteLayout(this, spread));
      left.Add(presentation.CreatePileVisual("reserve", presentation.HorizontalStackingStyle()));

      // Then join the foundations and all tableaus
      var foundationPanel = presentation.CreateColumnLayout();
      grid.Add(foundationPanel);

      var foundationRow = foundationPanel.Add(presentation.CreateRowLayout());
      // The foundation row keeps at least the waste size so that it holds its height while
      // foundations are empty.
      foundationRow.MinimumSize = presentation.MinimumWasteSize();

      presentation.AddPiles(foundationRow, NamesOfFoundations, presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks));

      var tableauLayout = presentation.AddTableauPiles(this, presentation.CreateRowLayout());
      foundationPanel.Add(tableauLayout);

      // This hook runs after the tableau row is built, so subclasses can add visuals beside it.
      OnTableauLayoutCreated(presentation, tableauLayout);

      return grid;
    }

    /// <summary>
    /// Told whether to automatically play the reserve cards when it is too late to use them normally.
    /// Changing this aspect changes the variant of Canfiled to which the state conforms.
    /// </summary>
    protected bool AutoPlayReserve { get; set; }

    /// <summary>
    /// Called/ pile view of tableaux have been assembled so derived classes may add visual elements
    /// in the space near the pile views.
    /// </summary>
    protected virtual void OnTableauLayoutCreated(IPresentationContext presentation, CompositeLayout layout)
    {
    }

    /// <summary>
    /// Called the first time to get the object that describes the dealing of new piles in the state.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      // The first dealt card starts foundation one and so sets the base rank for the game.
      script.DealCardTo("foundation.1");
      // Twelve hidden cards are dealt with one face-up card on top, making thirteen reserve cards.
      script.Deal("12 down,1 up").To("reserve");
      script.DealCardToEach(NamesOfTableaus);
      // The stock is dealt last so that it receives every card not already placed.
      script.DealRemainingFaceDownTo("stock");
    }

    /// <summary>
    /// Overrides the way plays are allowed via the regulations mechanism.
    /// </summary>
    protected override void OverridePlayingRules(PlayingRules playingRules)
    {
      playingRules.At("reserve.*")
        .Permit<RemovePileAction>()
        .When(Action.IsActingOnFaceUpTopCard);
    }

    /// <summary>
    /// Overrides the requirement to assert whether a supplied move is allowed according to the rules
    /// of the game.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      var from = action.FromLocation;
      // A reserve card may fill an empty tableau at any time.
      if (from.Matches("reserve"))
        return true;

      // A waste card may fill an empty tableau only once the reserve is exhausted, and never when
      // it has the foundation base rank.
      return action.FromLocation.Matches("waste") && this["reserve"].IsEmpty 
        && action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
    }

    /// <summary>
    /// Overrides the base class to implement this family's transaction ending logic 
    /// (in particular, automatically playing reserve cards when warrented).
    /// </summary>
    protected override void OnTransactionEnding()
    {
      if (AutoPlayReserve)
      {
        // Empty tableaus are refilled from the reserve before the reserve top is flipped, so the
        // next card turned over is the one still on the reserve.
        this.FillFromReserveEmptyPilesMatching("tableau.*");
      }
      // This runs at every transaction end, so the newly exposed reserve card is always face up.
      this.FlipFaceDownTopCardsInPilesMatching("reserve"); // Turn over top cards automatically
    }
  }
}
