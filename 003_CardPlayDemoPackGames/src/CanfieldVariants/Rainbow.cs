namespace CardPlay.DemoPack.Games.CanfieldVariants
{
  /// <summary>
  /// Implements the Rainbow solitaire game which is like Canfield, but where only one
  /// card is dealt each time and only one deal is allowed.
  /// </summary>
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
