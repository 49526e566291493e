using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Implements the Agnes Sorel family of games, which starts with
  /// one pile on each tableau but where recurring deals can be made from the
  /// stock.
  /// </summary>
  [Game("1fe68273-b7b2-42d4-b66d-1f8fd6216582", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class AgnesSorel : Klondike
  {
    /// <summary>
    /// Construct an instance of the game.
    /// </summary>
    public AgnesSorel()
    {
      // Without a waste, stock cards are dealt straight out to piles.
      NamesOfAdditionalPiles.Remove("waste");
      MaximumDeals = 1;
      TableauBuildSequence = CardFaceSequence.SameColorDescendingRank;
      // Subclasses change this pattern to deal from the stock to other piles.
      DealOutPattern = "tableau.*";
    }

    /// <summary>
    /// Gets or sets the pattern of the piles that cards are dealt out to from the stock.
    /// </summary>
    protected string DealOutPattern { get; set; }

    /// <summary>
    /// Prepares a first deal script by putting a card on the first foundation.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      // This card is dealt before the tableaus, so it starts foundation one and sets the base
      // rank.
      script.DealCardTo("foundation.1");
      base.PrepareDealScript(script);
    }

    /// <summary>
    /// Overridden to enable a special move from the stock
    /// </summary>
    protected override IAction QueryActionAt(PartLocation location)
    {
      var card = CardAt(location);
      if (card==null)
        return null;

      // Only the top card of the stock deals out; any other location is handled by the base class.
      if (!location.Matches("stock") || location.Index != this["stock"].TopIndex)
        return base.QueryActionAt(location);

      // A new action is available to deal out until stock is out
      return new DealOutTableauAction(this, location)
                      {
                        TargetPattern = DealOutPattern
                      };
    }

    /// <summary>
    /// Overrides to disable fusing an empty tableau.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      return false;
    }
  }
}
