/*
 * Discard game in which a triangle of face-up cards in the reserve pile is cleared by selecting
 * cards whose integer rank values sum to CardFace.RanksPerSuit. After the deal, OnDealCompleted
 * maps each reserve card to a site in a triangular Layout. CreatePresentation gives those sites
 * drawing offsets, and CoveringCardsAt reads them to decide whether a card is still covered.
 * Clicks go through ExecuteCommandAt, which grows the selection via IsChangeSelectionAllowedAt and
 * removes a completed selection as one ComplexAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using Action = CardPlay.Model.GameModel.Actions.Action;

namespace CardPlay.DemoPack.Games.PyramidVariants
{
    /// <summary>
    /// Represents the game Pyramid.
    /// </summary>
    /// <remarks>
    /// <para>Pyramid is one of the two-card discard games; cards are selected in pairs, and are discarded when
    /// their ranks add up to thirteen. The goal of the game
    /// is to discard the pyramid. It's a very simple game to play once the rules are understood; if there are cards remaining
    /// when play terminates, the game is lost.</para>
    /// <para>The main variations on the scoring system are in whether or not a King can be discard by itself, and whether
    /// or not any two cards can be discarded if those two cards add up to 13, or whether only certain pairs are permitted.
    /// (In my experience the latter variation is called Pyramid.)</para>
    /// </remarks>
    [Game("e353c25a-ba10-4b1e-8bcc-bbfc683475a4", Pyramid.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class Pyramid : StandardCardGame
    {
        public const string FamilyName = "Pyramid";

        /// <summary>
        /// Links one reserve card to its drawing offset within the pyramid.
        /// </summary>
        protected class CardSite
        {
            public Card Card { get; set; }
            public Size Offset { get; set; }
        }

        /// <summary>
        /// Keyed by pile name; OnDealCompleted adds the reserve entry, and CreatePresentation,
        /// StackPyramid and CoveringCardsAt expect it to be there.
        /// </summary>
        protected readonly Dictionary<string, TriangularArray<CardSite>> Layout
            = new Dictionary<string, TriangularArray<CardSite>>();

        public Pyramid() : base()
        {
            NamesOfAdditionalPiles.AddRange(new string[] { "reserve", "stock", "waste" });
            CardsPerDeal = 1;
            MaximumDeals = 3;
            MaximumSelections = 2;
            PyramidDepth = 7;
            TotalFoundations = 0;
            TotalTableaus = 0;

            // The handler builds Layout["reserve"]. CreatePresentation reads that entry with the
            // dictionary indexer, which throws KeyNotFoundException if it runs before the deal has
            // completed.
            InitialDealCompleted += OnDealCompleted;
        }

        /// <summary>
        /// Number of rows in the pyramid; 7 rows hold 7 * 8 / 2 = 28 cards.
        /// </summary>
        protected int PyramidDepth { get; set; }
        /// <summary>
        /// Largest selection that IsChangeSelectionAllowedAt will grow to; two means cards are
        /// discarded singly or in pairs.
        /// </summary>
        protected int MaximumSelections { get; set; }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            // Offsets depend on the card metrics, so they are computed here and not at deal time.
            ArrangePyramid(Layout["reserve"], presentation.Metrics);

            SideBySideLayout topRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
            SideBySideLayout stockWasteLayout = presentation.CreateStockWasteLayout(this, SpreadDirection.Horizontal);
            topRow.Add(stockWasteLayout);
            stockWasteLayout.Direction = SpreadDirection.Vertical;

            // The reserved space fits the widest row plus half a card height per row. With
            // 70-pixel cards, 10-pixel spacing, 100-pixel height and depth 7, that is 560 by 350.
            VisualTraits pyramidStyle = new VisualTraits() {
                Arrangement = StackPyramid,
                MinimumSize = new Size(PyramidDepth * (presentation.Metrics.CardSize.Width + presentation.Metrics.MinSpacingAcross),
                                       PyramidDepth * (presentation.Metrics.CardSize.Height/2)),
                ContentFit = ContentFit.FitBounds | ContentFit.FitHeight,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            topRow.Add(presentation.CreateMinimalSpacer());
            topRow.Add(presentation.CreatePileVisual("reserve", pyramidStyle));

            return topRow;
        }

        public override int PercentComplete
        {
            get
            {
                int initial = CardsAtStart;
                int remaining = CardPiles.Aggregate(0,
                    (total, pile) => total + pile.Count);
                // Integer arithmetic over the cards left in every pile; for example, 13 of 52 left
                // gives 100 - 1300 / 52 = 75.
                return 100 - (100 * remaining) / initial;
            }
        }

        protected override bool IsComplete
        {
            get
            {
                // Cards left in the stock or waste keep the game open, not just cards in the
                // pyramid.
                return CardPiles.All(pile => pile.IsEmpty);
            }
        }

        protected override void PrepareDealScript(DealScript script)
        {
            int pyramidCount = PyramidDepth * (PyramidDepth + 1) / 2;
            script.Deal(pyramidCount + " up").To("reserve");
            // The rest of the deal goes to the stock with only its last card face up; for a
            // 52-card deal that is 23 down and 1 up.
            script.Deal((CardsInInitialDeal.Count() - pyramidCount - 1).ToString() + " down;1 up").To("stock");
        }

        protected override void OverridePlayingRules(PlayingRules playingRules)
        {
            base.OverridePlayingRules(playingRules);
            // Cards are never picked up and moved, and the stock deals only when its top card is
            // face up.
            playingRules.Permit<RemovePileAction>().Never();
            playingRules.At("stock").Permit<DealAction>()
                .When(Action.IsActingOnFaceUpTopCard);
        }

        protected override bool IsChangeSelectionAllowedAt(PartLocation location)
        {
            // An already selected card can always be clicked, which lets ExecuteCommandAt deselect
            // it.
            if (Selection.Contains(location))
                return true;

            Card card = CardAt(location);
            if (card == null || !card.IsFaceUp)
                return false;

            // Because && binds tighter than ||, a first pick may be any exposed face-up card
            // outside the stock. A later pick is taken only if it completes a discardable sum, so
            // a stock card can join only as the second card.
            if ((Selection.Count == 0 && !location.Matches("stock"))
                || Selection.Count > 0 && Selection.Count < MaximumSelections
                && IsSelectionDiscardable(Selection.Concat(new PartLocation[] { location })))
                return IsExposedLocation(location);
            else
                return false;
        }

        protected override IAction QueryActionAt(PartLocation location)
        {
            // Only the stock gets a click action; other cards are handled through selection in
            // ExecuteCommandAt.
            if (!location.Matches("stock")) return null;
            return base.QueryActionAt(location);
        }

        /// <summary>
        /// Flips up cards in the stock when done.
        /// </summary>
        protected override void OnTransactionEnding()
        {
            base.OnTransactionEnding();
            this.FlipFaceDownTopCardsInPilesMatching("stock");
        }

        public override bool ExecuteCommandAt(PartLocation location, bool auto)
        {
            // Clicking a selected card deselects it without running any action.
            if (Selection.Contains(location))
            {
                Selection.Remove(location);
                return true;
            }
            if (IsChangeSelectionAllowedAt(location))
            {
                Selection.Add(location);
                // A card whose rank value alone equals the target is discarded on its first click;
                // otherwise the selection waits for a partner.
                if (IsSelectionDiscardable(Selection))
                {
                    // Descending index order removes the higher position first, so no removal
                    // happens below a location in the same pile that is still waiting.
                    IEnumerable<RemoveCardAction> actionOnEach = Selection.OrderByDescending(l => l.Index)
                        .Select(selectedLocation => new RemoveCardAction(this, selectedLocation));
                    Execute(new ComplexAction(actionOnEach));
                    Selection.Clear();
                }
                return true;
            }

            Selection.Clear();
            return base.ExecuteCommandAt(location, auto);
        }

        protected virtual bool IsSelectionDiscardable(IEnumerable<PartLocation> selection)
        {
            // Ranks add by their integer values, and only an exact match with RanksPerSuit allows
            // a discard.
            int selectedSum = SumOfRanks(selection.Select(CardAt));
            return selectedSum == CardFace.RanksPerSuit;
        }

        protected virtual bool IsExposedLocation(PartLocation location)
        {
            // In the stock and waste only the top card counts as exposed; elsewhere a card must
            // belong to a laid-out pile with nothing still covering it.
            if (location.Matches("waste") || location.Matches("stock"))
                return location == PileAt(location).Top;
            else
                return Layout.ContainsKey(location.Path)
                    && IsExposedPyramidLocation(location);
        }

        protected virtual bool IsExposedPyramidLocation(PartLocation location)
        {
            return !CoveringCardsAt(location).Any();
        }

        protected IEnumerable<PartLocation> CoveringCardsAt(PartLocation location)
        {
            CardPile pile = PileAt(location);
            if (pile == null || pile.IsEmpty || !Layout.ContainsKey(location.Path))
                return new PartLocation[0];
            TriangularArray<CardSite> layout = Layout[location.Path];

            // The card's site is found by identity, and its child sites are joined with the pile.
            // Covering cards already discarded drop out, and the survivors are reported at their
            // current locations.
            int sitePosition = layout.IndexWhere(item => item.Card == pile.CardAt(location.Index));
            return pile.Join(from n in layout.ChildIndicesOf(sitePosition) select layout[n].Card,
                cardInPile => cardInPile, cardInLayout => cardInLayout,
                (cardInPile, cardInLayout) => pile.LocationOf(cardInPile));
        }

        private void OnDealCompleted(object sender, EventArgs e)
        {
            // Sites are filled in the reserve's dealt order, so reserve card i becomes site i of
            // the triangle.
            TriangularArray<CardSite> layout = new TriangularArray<CardSite>(PyramidDepth);
            for (int i = 0; i < this["reserve"].Count; ++i)
            {
                // don't bother setting layout Size now; it's set when presenting
                layout[i] = new CardSite() { Card = this["reserve"].CardAt(i) };
            }
            Layout["reserve"] = layout;
        }

        private Size[] StackPyramid(CardPile pile, LayoutMetrics metrics)
        {
            if (String.IsNullOrEmpty(pile.Name))
                return new Size[pile.Count];
            // Join keeps the layout's order and skips sites whose card has left the pile, so the
            // result shrinks as the pyramid is discarded.
            return Layout[pile.Name]
                .Join(pile, layout => layout.Card, card => card, (layout, card) => layout.Offset).ToArray();
        }

        /// <summary>
        /// Arranges pyramid; each layer is centered on each layer below, cards are layered vertically.
        /// </summary>
        private static void ArrangePyramid(TriangularArray<CardSite> layout, LayoutMetrics metrics)
        {
            // Rows are centred on the middle of the apex card; row 0 is not assigned here and
            // keeps the offset it was created with.
            int center = metrics.CardSize.Width / 2;

            for (int i = 1; i < layout.Height; ++i)
            {
                int rowPixels = metrics.CardSize.Width * (i + 1) + metrics.MinSpacingAcross * (i);
                // With 70-pixel cards, 10-pixel spacing and 100-pixel height, row 1 is 150 wide
                // and starts at 35 - 75 = -40. Its cards sit at x -40 and 40, at y 50.
                int rowStart = center - rowPixels / 2;
                for (int j = 0; j <= i; ++j)
                {
                    layout[i, j].Offset = new Size(rowStart, i * metrics.CardSize.Height / 2);
                    rowStart += metrics.MinSpacingAcross + metrics.CardSize.Width;
                }
            }
        }
        protected static int SumOfRanks(IEnumerable<Card> setOfCards)
        {
            return setOfCards.Aggregate(0, (result, card) => result + (int)card.Rank);
        }
    }
}
