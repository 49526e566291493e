namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  /// <summary>
  /// Represents the rules and switchable aspects of the KingAlbert family of games.
  /// </summary>
  /// <remarks>http://en.wikipedia.org/wiki/King_Albert_(solitaire)</remarks>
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
