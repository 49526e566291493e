using System.Collections.Generic;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using System.Linq;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.FreeCellVariants
{
  /// <summary>
  /// Implements the base GameState for all "Free Cell" variants.
  /// </summary>
  /// <remarks>A number of the games in this family are described at:
  /// http://en.wikipedia.org/wiki/Free_Cell</remarks>
  public abstract class FreeCellBase : StandardCardGame
  {
    /// <summary>
    /// The name of the game family to which this implementation class belongs.
    /// </summary>
    public const string FamilyName = "Free Cell";

    /// <summary>
    /// Create a state with four foundations, no additional piles and tableaus built down in suit.
    /// </summary>
    protected FreeCellBase()
    {
      // Clearing the inherited extra piles leaves only foundations, tableaus and the reserves
      // added through InitialPileNames, so no stock or waste exists in this family.
      NamesOfAdditionalPiles.Clear();
      TotalFoundations = 4;
      TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
    }

    /// <summary>
    /// The total number of reserves managed by the game.
    /// </summary>
    protected int TotalReserves { get; set; }

    /// <summary>
    /// Gets the total number of free cells as per the current state of the game.
    /// </summary>
    protected int TotalFreeCells
    {
      // Only empty reserves count, so the value falls as cards are parked and rises again when
      // they leave.
      get { return PilesNamed("reserve.*").Count(pile => pile.IsEmpty); }
    }

    /// <summary>
    /// Overrides the rules that help play this Free Cell variant.
    /// </summary>
    protected override void OverridePlayingRules(PlayingRules playingRules)
    {
      // Free cells can be used for specific kinds of moves
      playingRules.At("reserve.*")
        .ConditionallyPermit<RemovePileAction>(Action.IsActingOnFaceUpTopCard)
        .ConditionallyPermit<MovePileAction>(action => action.IsMovingSingleCard() && action.TargetPile.IsEmpty);
    }

    /// <summary>
    /// Tests whether the current pickup action is allowed.
    /// </summary>
    protected override bool AllowedToPickupAtTableau(RemovePileAction action)
    {
      // A single face-up top card may always be lifted; a longer run must be in build sequence and
      // also fit the free-cell limit.
      return
        action.IsActingOnFaceUpTopCard()
        || (action.IsActingOnFaceUpTopPileInSequence(TableauBuildSequence) && IsTableauMovePossible(action));
    }

    /// <summary>
    /// Tests whether the move is an ace in case a tableau is empty.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // An empty tableau accepts only a pile whose bottom card has the foundation base rank.
      return RankSequence.AscendingRank(action.PileBeingMoved.BottomCard.Rank, FoundationBaseRank);
    }

    /// <summary>
    /// Called to determine whether a given tableau move is possible, informed by the state of the relevant rule.
    /// </summary>
    protected virtual bool IsTableauMovePossible(RemovePileAction action)
    {
      // A run of n cards can move only when at least n-1 reserves are empty. For example, with 3
      // empty cells up to 4 cards can move.
      return action.PileBeingRemoved.Count <= TotalFreeCells+1;
    }

    /// <summary>
    /// Gets the initial pile names in order, which determines how the associated state is presented. The names depend on the
    /// specified total reserves.
    /// </summary>
    protected override IEnumerable<string> InitialPileNames
    {
      // Reserves follow the base piles, so they are presented after them. The count is capped at
      // TotalReserves, and it is 0 unless a subclass sets it.
      get { return base.InitialPileNames.Concat(StandardPileNames.Reserves.Take(TotalReserves)); }
    }
  }
}
