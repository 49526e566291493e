using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
  /// <summary>
  /// Represents the rules and switchable aspects of the FortyThieves games family.
  /// </summary>
  /// <remarks>The game is described at http://en.wikipedia.org/wiki/Forty_Thieves_(solitaire).
  /// To describe this game more generally, the following parameters may be configured:
  /// <list type="bullet">
  /// <item><description>Total packs: switch to allow one or two card games; default is two.</description></item>
  /// <item><description>Total foundations: number of foundation piles in the game; default is 8.</description></item>
  /// <item><description>Total tableaus: number of tableau piles in the game; default is 10.</description></item>
  /// </list>
  /// </remarks>
  [Game("378df4b5-b739-41e4-884e-8dceca6df1ac", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
  public class FortyThieves : StandardCardGame
  {
    /// <summary>
    /// The name of the family, available to subclasses.
    /// </summary>
    public const string FamilyName = "Forty Thieves";

    /// <summary>
    /// Construct a forty thieves game.
    /// </summary>
    public FortyThieves()
    {
      // A separate stock and waste are kept, and the stock turns one card at a time with no
      // redeal.
      NamesOfAdditionalPiles.AddRange(new[] { "stock", "waste" });

      CardsPerDeal = 1;
      MaximumDeals = 1;
      TotalDecks = 2;
      TotalFoundations = 8;
      TotalTableaus = 10;
      // Each of the ten tableaus gets four face-up cards.
      TableauDealFormat = "4 up";
    }

    /// <summary>
    /// Creates the layout of the app with custom handling of foundations and tableaus.
    /// </summary>
    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      var metrics = presentation.Metrics;

      var layout = new GridLayout()
      {
        Columns = 1, Rows = 2,
        HorizontalContentAlignment = HorizontalAlignment.Center
      };

      // There are three columns in this row: stock and waste, a spacer, and the foundations.
      var left = new GridLayout() {Columns = 3, Rows = 1};
      var deckDiscardPanel = new SideBySideLayout();
      deckDiscardPanel.Add(presentation.CreatePileVisual("stock", CreateStockStyle(metrics)));
      deckDiscardPanel.Add(presentation.CreatePileVisual("waste", presentation.StyleForWaste()));
      left.Add(deckDiscardPanel);
      // Add a spacer between the stock and waste and the foundations.
      left.Add(presentation.CreateMinimalSpacer());
      // Add row to hold the foundations

      var foundations = presentation.CreateRowLayout(HorizontalAlignment.Center);
      left.Add(foundations);

      presentation.AddPiles(foundations, NamesOfFoundations, presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks));

      layout.Add(left);

      // Add row to hold the tabealus
      var tableaus = presentation.CreateRowLayout();
      foreach (var pile in PilesNamed("tableau.*"))
        tableaus.Add(presentation.CreatePileVisual(pile.Name, StandardStyles.Tableau));
      layout.Add(tableaus);

      return layout;
    }

    /// <summary>
    /// Gets whether to deal foundations in setup
    /// </summary>
    protected bool DealFoundationsInSetup { get; set; }

    /// <summary>
    /// Gets the format to use when dealing tableaus
    /// </summary>
    protected string TableauDealFormat { get; set; }

    /// <summary>
    /// Overridden to allow tweaking of the deal script.
    /// </summary>
    protected override IDealAction CreateDealScript()
    {
      // The deal script is built here rather than in the base class so that foundations, then
      // tableaus, then stock are dealt in this order.
      var script = new DealScript();

      // Base-rank foundation cards are placed first when enabled, so they are kept out of the
      // tableaus.
      PrepareDealScript(script);

      // deal out the tableau stacks.
      foreach (var name in NamesOfTableaus)
        script.Deal(TableauDealFormat).To(name);

      // Deal the rest of the cards, if any, to the draw pile face down.
      script.DealRemainingFaceDownTo("stock");

      return script.Compile();
    }

    /// <summary>
    /// Prepares the deal script for executing.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      // The default is false, so foundations start empty unless a subclass enables this.
      if (DealFoundationsInSetup)
        script.DealRankTo(NamesOfFoundations, FoundationBaseRank, CardOrientation.FaceUp);
    }

    /// <summary>
    /// Overrides the movement allowance for pickup to allow only the top card to be picked up
    /// </summary>
    protected override bool AllowedToPickupAtTableau(RemovePileAction action)
    {
      // Only single cards may move between tableaus.
      return action.IsActingOnFaceUpTopCard();
    }

    /// <summary>
    /// Overrides behavior to disallow a build when an ace is in a tableau.
    /// </summary>
    protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
    {
      // No aces allowed to fuse into a pile in tableaus
      return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank && base.AllowedToBuildNonEmptyTableau(action);
    }

  }
}
