using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FreeCellVariants
{
  [Game("e9119c81-2e19-487e-8430-ec06ba7ea01b", FreeCellBase.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Stalactites : BakersGame
  {
    #region Constructing
    public Stalactites()
    {
      TotalTableaus = 8;
      TotalReserves = 2;
    }
    #endregion

    #region Overrides
    protected override IDealAction CreateDealScript()
    {
      var script = new DealScript();

      // Deal one up card to each foundation.
      foreach (var name in PilesNamed("foundation.*").Select(pile => pile.Name))
        script.Deal("1 up").To(name);

      // Deal six up cards to each tableau pile.
      foreach (var name in PilesNamed("tableau.*").Select(pile => pile.Name))
        script.Deal("6 up").To(name);

      return script.Compile();
    }

    // Notes about rules:
    // - Foundation piles build regardless of suit.
    // - The first foundation built past its base card sets the step, one or two ranks, for all foundations.
    protected override void OverridePlayingRules(PlayingRules rules)
    {
      // Tableau cards may only be picked up singly from a face-up top, and they can never be built
      // on.
      rules.At("tableau.*").Revert<MovePileAction>().Permit<RemovePileAction>()
        .When(action => action.IsActingOnFaceUpTopCard());
    }

    protected override bool AllowedToBuildFoundation(MovePileAction action)
    {
      var targetPile = action.TargetPile;
      // A foundation that already holds a full suit's worth of cards takes nothing more, since no
      // step could extend it.
      if (targetPile.Count == CardFace.RanksPerSuit)
        return false;

      int builtWith = RankSequence.AscendingDifference(targetPile.TopCard.Rank, action.PileBeingMoved.BottomCard.Rank);
      // Only a foundation grown past its base card fixes the step; while every foundation holds
      // just its base card, either step of one or two ranks is allowed.
      var foundation = PilesNamed("foundation.*").FirstOrDefault(pile => pile.Count > 1);
      if (foundation == null)
        return builtWith == 1 || builtWith == 2;
      else
      {
        // The gap between the base card and the card above it is the step every foundation must
        // follow, e.g. 3 then 5 gives a step of 2.
        int foundationDiff = RankSequence.AscendingDifference(foundation.BottomCard.Rank, foundation.CardAt(1).Rank);
        return builtWith == foundationDiff;
      }
    }
    #endregion
  }
}
