/*
 * Deals seven face-up cards to each of seven reserves and one card to three of the four tableaus;
 * there is no stock and no foundation. After each transaction, a reserve holding a full suit in
 * ascending order moves to the waste. Dividing reserves with an even card count are then halved
 * into reserves further down a 7 by 4 grid. Each reserve's PileBehavior sets how it is drawn and
 * the rules it follows, and a pile switches from dividing to foundation behavior once a split
 * leaves it one card. The game is complete when the waste holds a whole standard deck.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CardPlay.Model.GameModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.ActionModel;
using Theme = CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.GameModel.Actions;
using Rules = CardPlay.Model.GameModel.Actions.Action;

using CardPlay.Model.Primitives;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games
{
  [Game("e49e6b3e-4d31-4e8a-b000-761ab4eca551", "Fission", 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
  public class Fission : StandardCardGame
  {
    /// <summary>
    /// Seven columns by four rows give the 28 reserves added in the constructor; a reserve's index
    /// is row * 7 + column.
    /// </summary>
    private static readonly Size ReserveSize = new Size(7, 4);

    private readonly Dictionary<CardPile, PileBehavior> _reserveBehaviors = new Dictionary<CardPile, PileBehavior>();
    private readonly PileBehavior _dividingBehavior;
    private readonly PileBehavior _foundationBehavior;

    /// <summary>
    /// Bundles a reserve's card arrangement with its pickup and drop rules, so swapping one
    /// instance changes how the pile looks and plays at once.
    /// </summary>
    private class PileBehavior
    {
      public Func<CardPile, Theme.LayoutMetrics, Size[]> Arrangement;
      public Predicate<RemovePileAction> AllowsPickup;
      public Predicate<MovePileAction> AllowsMove;
    };

    public Fission()
    {
      NamesOfAdditionalPiles.Remove("stock");
      NamesOfAdditionalPiles.AddRange(StandardPileNames.Reserves.Take(28));
      TotalFoundations = 0;
      TotalTableaus = 4;
      TableauBuildSequence = CardFaceSequence.SameSuit;

      _dividingBehavior = new PileBehavior()
      {
        Arrangement = Theme.CardArrangement.StackTopToBottom,
        AllowsPickup = Rules.IsActingOnFaceUpTopCard,
        AllowsMove = _ => false,
      };

      _foundationBehavior = new PileBehavior()
      {
        Arrangement = ArrangeFoundation,
        AllowsPickup = Rules.IsActingOnEntirePile,
        AllowsMove = action => !action.TargetPile.IsEmpty && action.IsBuildingSameSuitAscendingRank(),
      };
    }

    public override ILayoutSite CreatePresentation(Theme.IPresentationContext presentation)
    {
      var metrics = presentation.Metrics;
      var rowLayout = presentation.CreateRowLayout();
      var columnLayout = presentation.CreateColumnLayout();
      var tableauStyle = new Theme.VisualTraits()
      {
        Arrangement = Theme.CardArrangement.StackSquare,
        ContentFit = Theme.ContentFit.FitBounds,
        EmptyCue = () => Theme.EmptyPileCue.None,
      };

      presentation.AddPiles(columnLayout, NamesOfTableaus, tableauStyle);

      rowLayout.Add(columnLayout);
      rowLayout.Add(presentation.CreateSpacer(metrics.MaxSpacingAcross, 0));

      var reservePileStyle = new Theme.VisualTraits()
      {
        MinimumSize = new Size(metrics.CardSize.Width + metrics.StackingOffsetOnFaceUpCard.Width, metrics.CardSize.Height),
        Arrangement = ArrangeReserve,
        ContentFit = Theme.ContentFit.FitBounds,
        EmptyCue = null,
      };

      for (var column = 0; column < ReserveSize.Width; ++column)
      {
        var columnItem = presentation.CreateColumnLayout();
        columnItem.MinimumSpacing = metrics.MinSpacingAcross;

        for (var row = 0; row < ReserveSize.Height; ++row)
        {
          // Cells are added column by column but named by row-major index: row 2, column 3 is
          // index 17, named reserve.18.
          var index = row * ReserveSize.Width + column;
          columnItem.Add(presentation.CreatePileVisual(ReserveNameFromIndex(index), reservePileStyle));
        }
        rowLayout.Add(columnItem);
      }
      return rowLayout;
    }

    protected override bool IsComplete
    {
      get
      {
        return this["waste"].Count == CardFace.CardsPerStandardDeck;
      }
    }

    public override int PercentComplete
    {
      get
      {
        // Multiplying first keeps integer division from rounding down to 0: 26 cards give 100 * 26
        // / 52 = 50.
        return 100 * this["waste"].Count / CardFace.CardsPerStandardDeck;
      }
    }

    protected override void OnTransactionEnding()
    {
      // Move all completed suits to the waste pile, in order.
      var movers = PilesNamed("reserve.*").Where(
        pile => pile.Count == CardFace.RanksPerSuit &&
          pile.IsInSequence(CardFaceSequence.SameSuitAscendingRank)).Select(
        pile => new MovePileAction(this, pile.Bottom, new PartLocation("waste", 0)));

      foreach (var action in movers)
        Execute(action);

      // Cut the piles in half.
      var droppers = PilesNamed("reserve.*").Where(
        pile => !pile.IsEmpty && pile.Count % 2 == 0 && Behaviors[pile] == _dividingBehavior);

      // The filter is lazy, so a pile that received cards earlier in this loop is tested with its
      // new count.
      foreach (var dropper in droppers)
      {
        var sourceColumn = StandardPileNames.GetOrdinal(dropper) - 1;
        // The destination is the source's zero-based index plus (Count / 4 + 1) rows of seven. A
        // pile with ordinal 1 and 4 cards goes to index 0 + 7 * 2 = 14, which is reserve.15; with
        // 2 cards it goes to index 7, reserve.8.
        var destinationIndex = sourceColumn + ReserveSize.Width * (dropper.Count / 4 + 1);
        // The cards from position Count / 2 upward move, so 4 cards split 2 and 2 and 6 split 3
        // and 3; odd counts never qualify.
        var sourceLocation = new PartLocation(dropper.Name, (dropper.Count / 2));
        var destinationLocation = new PartLocation(ReserveNameFromIndex(destinationIndex));

        Execute(new MovePileAction(this, sourceLocation, destinationLocation));

        // switch the behavior once a pile contains only 1 card and no more dropping can occur
        if (dropper.Count <= 1)
        {
          // Both halves hold one card after a 2-card split; the switches are actions, so undo
          // returns both piles to dividing.
          Execute(SwitchToFoundationAction(sourceLocation));
          Execute(SwitchToFoundationAction(destinationLocation));
        }
      }
    }

    protected override void InitializeComponents()
    {
      // The base call comes first so the reserve piles exist; Dictionary.Add throws on a repeated
      // key.
      base.InitializeComponents();
      // Initialize behaviors for reserves.
      foreach (var pile in PilesNamed("reserve.*"))
        _reserveBehaviors.Add(pile, _dividingBehavior);
    }

    protected override void PrepareDealScript(DealScript script)
    {
      // Seven face-up cards go to each of the first seven reserves and one card to each of three
      // tableaus, so the fourth tableau starts empty.
      script.DealToEach(StandardPileNames.Reserves.Take(ReserveSize.Width), "7 up");
      script.DealCardToEach(NamesOfTableaus.Take(3));
    }

    protected override void OverridePlayingRules(PlayingRules playingRules)
    {
      playingRules.At("reserve.*").
        ConditionallyPermit<RemovePileAction>(action => Behaviors[action.SourcePile].AllowsPickup(action)).
        ConditionallyPermit<MovePileAction>(action => Behaviors[action.TargetPile].AllowsMove(action));

      // && binds before ||, so Behaviors is looked up only for reserve sources, and a reserve that
      // has switched to foundation behavior cannot feed a tableau.
      playingRules.At("tableau.*").
        ConditionallyPermit<RemovePileAction>(Rules.IsActingOnFaceUpTopCard).
        ConditionallyPermit<MovePileAction>(action => action.IsMovingSingleCard() &&
          action.IsBuilding(TableauBuildSequence) &&
          (action.SourcePile.Location.Matches("tableau.*") ||
           action.SourcePile.Location.Matches("reserve.*") && Behaviors[action.SourcePile] == _dividingBehavior));
    }

    private IDictionary<CardPile, PileBehavior> Behaviors
    {
      get { return _reserveBehaviors; }
    }

    private IAction SwitchToFoundationAction(PartLocation location)
    {
      return new DelegatingAction()
      {
        OnExecute = () => Behaviors[this.PileAt(location)] = _foundationBehavior,
        OnReverse = () => Behaviors[this.PileAt(location)] = _dividingBehavior,
      };
    }

    private Size[] ArrangeReserve(CardPile pile, Theme.LayoutMetrics metrics)
    {
      return Behaviors.ContainsKey(pile)
        ? Behaviors[pile].Arrangement(pile, metrics)
        : new Size[0];
    }

    private static Size[] ArrangeFoundation(CardPile pile, Theme.LayoutMetrics metrics)
    {
      var offset = new Size(metrics.StackingOffsetOnFaceDownCard.Width, 0);
      var widths = new Size[pile.Count];

      if (widths.Length > 1)
        widths[1].Width += metrics.StackingOffsetOnFaceUpCard.Width;
      return Theme.CardArrangement.SetStackedCardPlacement(widths, pile, 2, offset, offset);
    }

    private static string ReserveNameFromIndex(int n)
    {
      return "reserve." + (n + 1).ToString();
    }

  }
}
