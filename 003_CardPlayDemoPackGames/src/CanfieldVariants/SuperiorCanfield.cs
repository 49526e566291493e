using System.ComponentModel.Composition;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
  [Game("c1291d08-886f-4409-b55a-c815b5bae9fd", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
  public class SuperiorCanfield : Canfield
  {
    public SuperiorCanfield()
    {
      AutoPlayReserve = false;
    }

    // Notes about rules:
    // - The empty pile may not be built with a base card.

    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      // A card of the foundation base rank may not start an empty tableau pile; any other rank
      // may.
      return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
    }
  }
}
