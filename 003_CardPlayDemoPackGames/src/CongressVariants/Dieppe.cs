/*
 * Plays Congress in two phases, tracked by how many times the stock's top card has been acted on.
 * Before the second such action, a stock click deals out to the tableaus and tableaus accept no
 * builds. In that phase only single top cards can leave a tableau, and empty tableaus refill from
 * the stock after each transaction. Afterwards the base rules apply, and runs move as descending
 * sequences. Aces go to eight foundations before the base deal runs.
 */
using System;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.CongressVariants
{
  [Game("9d7ed458-0f45-47e8-a8e1-f3745351c5ef", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Dieppe : Congress
  {
    public Dieppe()
    {
      MaximumDeals = 1;
      TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
    }

    protected override IDealAction CreateDealScript()
    {
      var acesScript = new DealScript();
      acesScript.DealAcesTo(StandardPileNames.Foundations.Take(8), CardOrientation.FaceUp);

      var result = new DealSequence();
      result.Add(acesScript.Compile());
      result.Add(base.CreateDealScript());

      return result;
    }

    protected override IAction QueryActionAt(PartLocation location)
    {
      var card = this.CardAt(location);
      if (card == null)
        return null;

      // Only the stock's top card gets the phase handling; every other card uses the base action.
      if (!location.Matches("stock") || location.Index != this["stock"].TopIndex)
        return base.QueryActionAt(location);

      var action = new ComplexAction();
      action.Add(this.InFirstGamePhase
        ? new DealOutTableauAction(this, location)
        : base.QueryActionAt(location));
      // The count changes through a reversible action, so undoing a stock action also undoes a
      // change of phase.
      action.Add(new DelegatingAction()
      {
        OnExecute = () => ++this.StockActionCount,
        OnReverse = () => --this.StockActionCount,
      });

      return action;
    }

    protected override bool IsTableauPickupAllowed(RemovePileAction action)
    {
      if (action.Location.Matches("tableau.*") && InFirstGamePhase)
        return action.IsActingOnFaceUpTopCard();
      else
        return action.IsActingOnFaceUpTopPile() && (action.PileBeingRemoved.Count == 1 || action.PileBeingRemoved.IsInSequence(CardFaceSequence.AnySuitDescendingRank));
    }

    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      return !InFirstGamePhase;
    }

    protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
    {
      return !InFirstGamePhase && base.AllowedToBuildNonEmptyTableau(action);
    }

    protected override bool AllowedToBuildFoundation(MovePileAction action)
    {
      return action.IsBuildingTwoDeckFoundationWithIdenticalBase();
    }

    protected override void OnTransactionEnding()
    {
      if (InFirstGamePhase)
        this.FillFromStockEmptyPilesMatching("tableau.*");
    }

    private int StockActionCount { get; set; }

    /// <summary>
    /// Counts 0 and 1 are the first phase; the phase ends when the second stock action executes.
    /// </summary>
    private bool InFirstGamePhase
    {
      get { return this.StockActionCount < 2; }
    }
  }
}
