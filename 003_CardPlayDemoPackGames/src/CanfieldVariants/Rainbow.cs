using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
  /// <summary>
  /// Implements the Rainbow solitaire game which is like Canfield, but where only one
  /// card is dealt each time and only one deal is allowed.
  /// </summary>
  [Game("94029853-c588-4d79-9c80-9e0c63e07b22", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
  public class Rainbow : Canfield
  {
    public Rainbow()
    {
      // One card is turned per deal and the stock cannot be redealt.
      CardsPerDeal = 1;
      MaximumDeals = 1;
    }
  }
}
