using System.ComponentModel.Composition;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.BeleaguredCastleVariants
{
  [Game("4cff276e-c1f3-4d03-b061-0020e46134cf", BeleagueredCastle.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Chessboard : BeleagueredCastle
  {
    #region Configuring
    public Chessboard()
    {
      TotalTableaus = 10;
      TableauBuildSequence = CardFaceSequence.SameSuitAdjacentRank;
    }
    #endregion

    #region Standard pile names
    /// <summary>
    /// The name of the ninth tableau pile.
    /// </summary>
    public const string Tableau9 = "tableau.9";
    
    /// <summary>
    /// The name of the tenth tableau pile.
    /// </summary>
    public const string Tableau10 = "tableau.10";
    #endregion

    #region Overrides
    #region Presentation
    /// <summary>
    /// Creates the visual structure of the playing surface.
    /// </summary>
    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      // A grid of one column and two rows: foundations above, tableaus below.
      var tableauRows = presentation.CreateGridLayout(1, 2);

      // Foundations on top
      var visualTraits = presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks);
      // The foundation hints follow the rank chosen by the first foundation card, so they are
      // refreshed through this callback.
      visualTraits.UpdateBaseCues = UpdateFoundationHints;
      var foundationsRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
      tableauRows.Add(presentation.AddPiles(foundationsRow, NamesOfFoundations, visualTraits));
      foundationsRow.Margin = new MarginSize(0, 0, 0, presentation.Metrics.MaxSpacingDown);

      // Tableaus on bottom
      var tableauRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
      tableauRows.Add(presentation.AddTableauPiles(this, tableauRow));
      return tableauRows;
    }
    #endregion

    /// <summary>
    /// Prepares which cards to deal and their order.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      // The first two piles get six cards and the other eight get five, 12 + 40 = 52, so the whole
      // deck is dealt to the tableaus.
      script.Deal("6 up").To("tableau.1");
      script.Deal("6 up").To("tableau.2");

      script.Deal("5 up").To("tableau.3");
      script.Deal("5 up").To("tableau.4");
      script.Deal("5 up").To("tableau.5");
      script.Deal("5 up").To("tableau.6");
      script.Deal("5 up").To("tableau.7");
      script.Deal("5 up").To("tableau.8");
      script.Deal("5 up").To("tableau.9");
      script.Deal("5 up").To("tableau.10");
    }
    #endregion

    #region Constructing
    /// <summary>
    /// Permits picking up only the top card, if face up.
    /// </summary>
    protected override bool AllowedToPickupAtTableau(RemovePileAction action)
    {
      return action.IsActingOnFaceUpTopCard();
    }

    /// <summary>
    /// Permits the first foundation card only on foundation #1.
    /// </summary>
    protected override bool AllowedToBuildFoundation(MovePileAction action)
    {
      // While every foundation is empty, the first card may go only to foundation 1; its rank
      // becomes the base rank for all others.
      bool areAllFoundationPilesEmpty = PilesNamed("foundation.*").All(pile => pile.IsEmpty);
      return areAllFoundationPilesEmpty ? action.TargetPile.Location.Matches("foundation.1") : base.AllowedToBuildFoundation(action);
    }

    /// <summary>
    /// Updates the base requiremnts for the foundation piles.
    /// </summary>
    protected override void OnTransactionEnding()
    {
      // After each move the base rank is copied from foundation 1, so the other foundations must
      // start with that same rank.
      base.OnTransactionEnding();
      var rank = RankOfFirstFoundation;
      if (rank != null)
        FoundationBaseRank = (Rank)rank;
    }
    #endregion

    #region Utility
    /// <summary>
    /// The rank of foundation #1, if it exists.
    /// </summary>
    private Rank? RankOfFirstFoundation
    {
      get
      {
        var card = CardAt(new PartLocation("foundation.1", 0));
        // Null while foundation 1 is empty; the base rank then stays as it was.
        return (card == null) ? (Rank?)null : card.Rank;
      }
    }

    private void UpdateFoundationHints(CardPile pile, BaseCues baseCues)
    {
      baseCues.Rank = RankOfFirstFoundation;
      baseCues.SetFoundationSuitCue(this, "foundation.*");
    }
    #endregion
  }
}
