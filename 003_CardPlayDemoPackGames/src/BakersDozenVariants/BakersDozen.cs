/*
 * Configures a GoodMeasure game with thirteen tableaus. CreatePresentation lays the tableaus out
 * in two stacked rows beside one column of foundations per full set of suits. PrepareDealScript
 * deals the pack evenly onto the tableaus face up. Layout and deal both read counts held by the
 * base class, so the tableau count set in the constructor drives both.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;
using System.Collections.Generic;

namespace CardPlay.DemoPack.Games.BakersDozenVariants
{
  [Game("4c14c8c6-c63d-4ff5-a1b9-6ea216552668", GoodMeasure.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class BakersDozen : GoodMeasure
  {
    public BakersDozen()
    {
      TotalTableaus = 13;
    }

    public override ILayoutSite CreatePresentation(IPresentationContext presentation)
    {
      var mainSpread = presentation.CreateRowLayout();
      var tableauSpread = presentation.CreateColumnLayout();
      mainSpread.Add(tableauSpread);

      // With thirteen tableaus this gives a row of seven and a row of six.
      var tableauRows = new IEnumerable<string>[] { NamesOfTableaus.Take(7), NamesOfTableaus.Skip(7) };

      foreach (var set in tableauRows)
      {
        var area = presentation.CreateRowLayout();
        tableauSpread.Add(area);
        area.MinimumSize = new Model.Primitives.Size(0, presentation.Metrics.CardSize.Height * 3 / 2);
        presentation.AddPiles(area, set, StandardStyles.Tableau);
        tableauSpread.Add(presentation.CreateMinimalSpacer());
      }

      // Integer division: 8 foundations and 4 suits per deck give 2 columns, and column n takes
      // the n-th group of four foundation names.
      var foundationColumns = TotalFoundations / CardFace.SuitsPerDeck;
      for (var n = 0; n < foundationColumns; n++)
      {
        mainSpread.Add(presentation.CreateMinimalSpacer());
        var area = presentation.CreateColumnLayout();
        mainSpread.Add(area);
        presentation.AddPiles(area,
            NamesOfFoundations.Skip(n * CardFace.SuitsPerDeck).Take(CardFace.SuitsPerDeck),
            presentation.StyleForRepeatedRankFoundation(this, FoundationBaseRank, TotalDecks));
      }
      return mainSpread;
    }

    protected override void PrepareDealScript(DealScript script)
    {
      // deal a hand to each tableau pile
      var cardsPerTableau = (TotalDecks * CardFace.CardsPerStandardDeck) / TotalTableaus;
      // With one 52-card deck the count is 52 / 13 = 4, so each tableau is dealt "4 up".
      script.DealToEach(NamesOfTableaus, cardsPerTableau + " up");
    }
  }
}
