namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Implements the Raglan family of solitaire games.
  /// </summary>
  /// <remarks>This game family is structure as per the instructions found at:
  /// http://en.wikipedia.org/wiki/Raglan_(solitaire)</remarks>
  public class Raglan : KingAlbert
  {
    /// <summary>
    /// Construct a new Raglan game states
    /// </summary>
    public Raglan()
    {
      // Six reserves leave room for the aces taken out onto the foundations.
      TotalReserves = 6;
    }

    protected override void PrepareDealScript(CardPlay.Model.CardModel.DealScript script)
    {
      // Aces go to the foundations first, so they are not dealt to reserves or tableaus.
      script.DealAcesTo(NamesOfFoundations, CardPlay.Model.CardModel.CardOrientation.FaceUp); 
      base.PrepareDealScript(script);
    }

  }
}
