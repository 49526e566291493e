using System.ComponentModel.Composition;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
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
