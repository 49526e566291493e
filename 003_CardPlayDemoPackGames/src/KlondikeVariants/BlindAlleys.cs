/*
 * Klondike variant with six tableaus and at most two deals. Each foundation starts with an ace,
 * and each tableau gets two face-down cards under one face-up card. All remaining cards go face
 * down to the stock.
 */
using System.ComponentModel.Composition;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
  [Game("86632987-bd83-4548-bf2b-aba9210f6318", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class BlindAlleys : Klondike
  {
    #region Constructing
    public BlindAlleys()
    {
      MaximumDeals = 2;
      TotalTableaus = 6;
    }
    #endregion

    #region Overrides
    protected override void PrepareDealScript(DealScript script)
    {
      script.DealAcesTo(NamesOfFoundations, CardOrientation.FaceUp);
      script.DealToEach(NamesOfTableaus, "down;down;up");
      script.DealRemainingFaceDownTo("stock");
    }

    /// <summary>
    /// An empty tableau accepts any moved pile except one whose bottom card has the foundation base
    /// rank. Westcliff builds on this check.
    /// </summary>
    protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
    {
      return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
    }
    #endregion
  }
}
