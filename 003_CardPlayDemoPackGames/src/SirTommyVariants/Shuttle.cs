using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using System.Linq;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.SirTommyVariants
{
  /// <summary>
  /// Represents the rules and switchable aspects of the Shuttle family of games, a dramatic variant
  /// of Sir Tommy in which piles are shuttled into one another.
  /// </summary>
  [Game("b3959085-2539-4d5d-82c1-05cd5ef4afe3", SirTommy.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
  public class Shuttle : SirTommy
  {
    /// <summary>
    /// Create a Shuttle game with 8 tableaus, and unlimited deals.
    /// </summary>
    public Shuttle()
    {
      // A null MaximumDeals means there is no limit on deals.
      MaximumDeals = null; // This version allows unlimited deals
      TotalTableaus = 8; // allows for 8 tableaus so that all cards are exhausted
    }

    /// <summary>
    /// Gets a value indicating whether it is game over, which is when the foundations have 
    /// actually overrun into only one pile in the tableau.
    /// </summary>
    protected override bool IsOver
    {
      get
      {
        // The game ends only when the tableau has collapsed to a single non-empty pile and no card
        // can still reach a foundation.
        return this.NonEmptyPilesNamed("tableau.*").Count() == 1 && !PlaysAvailable;
      }
    }

    /// <summary>
    /// Deals the aces to the foundations, six face up cards to each tableau and
    /// the remaining cards face up to the stock.
    /// </summary>
    protected override void PrepareDealScript(DealScript script)
    {
      // Aces start on the foundations, so tableau cards can only build on from two.
      script.DealAcesTo(this.NamesOfFoundations, CardOrientation.FaceUp);
      script.DealToEach(this.NamesOfTableaus, "6 up");
      script.DealRemainingFaceUpTo("stock");
    }

    /// <summary>
    /// Queries for whether a shuffling action can be supplied.
    /// </summary>
    protected override IAction QueryActionAt(PartLocation location)
    {
      // Clicking the stock shuttles the piles instead of dealing; every other location keeps the
      // base behaviour.
      if (!location.Matches("stock"))
        return base.QueryActionAt(location);

      return CreateShuffleAction();
    }

    /// <summary>
    /// Asserts false since moves to empty do not apply in this game family.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // Both build checks refuse, so tableau cards change piles only through the shuttle action.
      return false;
    }

    /// <summary>
    /// Asserts false since moves are executed as part of a complex action with the shuffle action, in which case
    /// we ignore standard move rules.
    /// </summary>
    protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
    {
      return false;
    }

    /// <summary>
    /// Flag that tracks shuttling direction
    /// </summary>
    private bool _shuttlingRightToLeft;

    /// <summary>
    /// Creates a complex new shuffling action that adds cards of a non empty pile to a successive one
    /// and so forth, by making top applicable moves in a switchable direction.
    /// </summary>
    private IAction CreateShuffleAction()
    {
      // Only non-empty tableaus take part, and the order alternates with each shuttle.
      var piles = (_shuttlingRightToLeft ? this.NonEmptyPilesNamed("tableau.*").Reverse() 
        : this.NonEmptyPilesNamed("tableau.*"))
          .ToArray();

      // With fewer than two piles there is nowhere to shuttle, so no action is offered.
      if (piles.Length < 2)
        return null;

      // The direction flips on execute and flips back on reverse, so undo restores the previous
      // direction.
      var action = new DelegatingAction()
                     {
                       OnExecute = SwitchShuttleDirection,
                       OnReverse = SwitchShuttleDirection
                     };

      var complex = new ComplexAction();
      complex.Add(action);
      for (int i = 1; i < piles.Length; i++)
      {
        var from = piles[i - 1];
        var to = piles[i]; 
        // The first move takes the top card of the first pile. Later moves take the position just
        // past the end of the source pile, which after the previous move is the card that was just
        // added. Each card goes under the bottom of the next pile.
        complex.Add(new MoveCardAction(this, i == 1 ? from.Top : new PartLocation(from.Name, from.Count), to.Bottom));
      }
       
      return complex;
    }

    /// <summary>
    /// Event handler that can be used as Execute and Reverse for a delegating action.
    /// </summary>
    private void SwitchShuttleDirection()
    {
      _shuttlingRightToLeft = !_shuttlingRightToLeft;
    }

    /// <summary>
    /// Gets whether are more plays in the game that involve moving a tableau card to a 
    /// foundation depsite shuttling the piles.
    /// </summary>
    private bool PlaysAvailable
    {
      get
      {
        // Get the positions just above the tops of all unfinished foundation piles
        var foundationTops = this.PilesNamed("foundation.*")
          .Where(pile => pile.Count < CardFace.RanksPerSuit)
          .Select(pile => new PartLocation(pile.Name, pile.Count));

        // check if any non empty tableau has a new play given how the foundation tops can shuttle with current holdings
        return this.NonEmptyPilesNamed("tableau.*").Any(
          source => foundationTops.Any(
            target => Regulations.Permit(new MovePileAction(this, source.Top, target))));
      }
    }

  }
}
