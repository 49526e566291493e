/*
 * Sets up a Canfield game with eight foundations. The deal seeds four foundations with aces and
 * four with kings, fills the reserve, gives each tableau one card and sends the rest to the stock.
 * The foundation rule then treats piles by their number: the first four build up in suit from Ace,
 * and the rest build down in suit from King.
 */
using System.ComponentModel.Composition;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
  [Game("00d8388d-9693-4d4d-925c-0928f4e61529", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
  public class Goldfield : Canfield
  {
    #region Constructing
    public Goldfield()
    {
      TotalFoundations = 8;
    }
    #endregion

    #region Overrides
    protected override void PrepareDealScript(DealScript script)
    {
      // The first four foundation names get aces, and the next four get kings, which matches the
      // ascending/descending split that AllowedToBuildFoundation applies.
      script.DealAcesTo(StandardPileNames.Foundations.Take(4), CardOrientation.FaceUp);
      script.DealRankTo(StandardPileNames.Foundations.Skip(4).Take(4), Rank.King, CardOrientation.FaceUp);
      // The reserve holds thirteen cards, and only the top one shows.
      script.Deal("12 down,1 up").To("reserve");
      script.DealCardToEach(NamesOfTableaus);
      script.DealRemainingFaceDownTo("stock");
    }

    // Notes about rules:
    // - First four foundations build ascending in suit from Ace, up to seven cards.
    // - Second four foundations build descending in suit from King, up to six cards.
    protected override bool AllowedToBuildFoundation(MovePileAction action)
    {
      var ascendingFoundation = StandardPileNames.RangePatternForFoundations(1, 4);
      bool builtPileIsAscending = action.TargetPile.Location.Matches(ascendingFoundation);
      // These limits meet in the middle of a suit. Ace up to 7 is seven cards and King down to 8
      // is six, so together they cover all thirteen ranks.
      int maximumCount = builtPileIsAscending ? 7 : 6;
      // The count is checked before the move, so a pile already at its limit (for example seven
      // cards on foundation 1) rejects any further card. Runs of cards are never accepted.
      if (!action.IsMovingSingleCard() || action.TargetPile.Count >= maximumCount)
        return false;

      var rankSequence = builtPileIsAscending
        ? CardFaceSequence.SameSuitAscendingRank
        : CardFaceSequence.SameSuitDescendingRank;
      var baseRank = builtPileIsAscending ? Rank.Ace : Rank.King;
      return action.IsBuilding(rankSequence, baseRank);
    }

    protected override void OnTableauLayoutCreated(IPresentationContext presentation, CompositeLayout layout)
    {
      // Only centers the tableau row within its layout.
      layout.HorizontalContentAlignment = HorizontalAlignment.Center;
    }
    #endregion
  }
}
