using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Implements the Raglan family of solitaire games.
  /// </summary>
  /// <remarks>This game family is structure as per the instructions found at:
  /// http://en.wikipedia.org/wiki/Raglan_(solitaire)</remarks>
  [Game("b2a6c692-c444-44a3-9d45-e636538ee18a", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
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
