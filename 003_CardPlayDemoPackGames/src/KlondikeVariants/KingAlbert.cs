using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Represents the rules and switchable aspects of the KingAlbert family of games.
  /// </summary>
  /// <remarks>http://en.wikipedia.org/wiki/King_Albert_(solitaire)</remarks>
  [Game("7dd77c92-d7c5-4b9a-987e-d60ab528fce9", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class KingAlbert : AgnesBernauer
  {
    /// <summary>
    /// Construct a new King Albert game options
    /// </summary>
    public KingAlbert()
    {
      // With no stock, every card is dealt at the start.
      NamesOfAdditionalPiles.Remove("stock");
      TotalTableaus = 9;
      FoundationRowAlignment = CardPlay.Model.Layout.HorizontalAlignment.Center;
    }

    protected override void PrepareDealScript(CardPlay.Model.CardModel.DealScript script)
    {
      // This skips the base deal entirely, so no foundation card is placed and no stock deal
      // happens.
      script.DealCardToEach(NamesOfReserves); 
      // All tableau cards are dealt face up.
      DealToTableau(script, CardPlay.Model.CardModel.CardOrientation.FaceUp);
    }
  }

}
