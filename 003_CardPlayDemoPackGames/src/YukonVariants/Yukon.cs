using System.Linq;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.CardModel;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.YukonVariants
{
  /// <summary>
  /// Yukon is a Klondike variant without stock or waste, in which any pile of face up cards
  /// may be moved.
  /// </summary>

  [Game("9bf18fd7-d106-4b0e-8792-bc6a193b2a6e", Yukon.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Yukon : KlondikeVariants.Klondike
  {
    public const string FamilyName = "Yukon";

    public Yukon()
    {
      this.NamesOfAdditionalPiles.Remove("waste");
      this.NamesOfAdditionalPiles.Remove("stock");
    }

    protected override void PrepareDealScript(DealScript script)
    {
      // Tableau i is dealt i - 1 face-down cards and then 5 face up; tableau 1 gets a single
      // face-up card.
      script.Deal("up").To("tableau.1");

      for (var i = 2; i <= TotalTableaus; ++i)
        script.Deal(string.Concat(Enumerable.Repeat("down;", i - 1)) + "5 up").To("tableau." + i);

    }

    /// <summary>
    /// Any face-up run may be picked up, whether or not it is in sequence.
    /// </summary>
    protected override bool AllowedToPickupAtTableau(RemovePileAction action)
    {
      return action.IsActingOnFaceUpTopPile();
    }
  }
}
