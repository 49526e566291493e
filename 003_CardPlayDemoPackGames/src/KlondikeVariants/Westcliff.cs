/*
 * Keeps the deal and empty-tableau rule of BlindAlleys but uses ten tableaus and one deal. It also
 * requires that a multi-card pile moved onto an empty tableau be in TableauBuildSequence.
 */
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  [Game("0ed80ed4-8106-4170-8fef-e04060a68ac3", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Westcliff : BlindAlleys
  {
    #region Constructing
    public Westcliff()
    {
      MaximumDeals = 1;
      TotalTableaus = 10;
    }
    #endregion

    #region Overrides
    // Notes about rules:
    // - Empty tableaus may only accept cards built in order.

    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // Both conditions must hold. A single card needs only the base-rank check, while a longer
      // pile must also pass IsInSequence.
      return base.AllowedToBuildEmptyTableau(action) &&
        (action.IsMovingSingleCard() || action.PileBeingMoved.IsInSequence(TableauBuildSequence));
    }
    #endregion
  }
}
