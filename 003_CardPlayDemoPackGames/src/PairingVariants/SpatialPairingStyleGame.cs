/*
 * Provides the board, layout and selection rules for pairing games where cards pair by their
 * position in a grid of tableaus. Subclasses set TableauColumns and TableauRows, list the current
 * pairs in DiscardablePairs and build the stock deal in CreateDealAction. Stock clicks are routed
 * to that deal, and DiscardablePairs decides both which cards may be selected and whether a
 * selection can be discarded. The layout puts the stock beside a uniform grid holding every
 * tableau.
 */
namespace CardPlay.DemoPack.Games.PairingVariants {
    using CardPlay.Model.ActionModel;
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Actions;
    using CardPlay.Model.GameModel.Presentation;
    using CardPlay.Model.Layout;
    using CardPlay.Model.Primitives;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class SpatialPairingStyleGame : PairingStyleGame {
        /// <summary>
        /// Each array is one discardable group of locations; a selection is discardable when it
        /// contains every location of some array.
        /// </summary>
        protected abstract IEnumerable<PartLocation[]> DiscardablePairs { get; }

        /// <summary>
        /// Called on a stock click; Reversi returns null when the stock is empty.
        /// </summary>
        protected abstract IAction CreateDealAction();

        protected SpatialPairingStyleGame() {
            // Adds a pile named stock, which QueryActionAt and the layout look up by that name.
            NamesOfAdditionalPiles.Add("stock");
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation) {
            LayoutMetrics metrics = presentation.Metrics;

            // Each grid cell is at least one card plus the minimum spacing across and down, with
            // its cards squared in one stack, fitted to the bounds and pinned top-left.
            var tableauStyle = new VisualTraits() {
                Arrangement = CardArrangement.StackSquare,
                EmptyCue = () => EmptyPileCue.None,
                ContentFit = ContentFit.FitBounds,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                MinimumSize = metrics.CardSize + new Size(metrics.MinSpacingAcross, metrics.MinSpacingDown),
            };

            var root = presentation.CreateRowLayout(HorizontalAlignment.Center);
            root.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));
            root.Add(presentation.CreateMinimalSpacer());
            // The grid uses the same column and row counts as TableauNameAt and
            // PointFromTableauLocation.
            var tableauGrid = new UniformGridLayout() {
                Columns = TableauColumns,
                Rows = TableauRows
            };
            root.Add(tableauGrid);
            presentation.AddPiles(tableauGrid, NamesOfTableaus, tableauStyle);

            return root;
        }

        protected override IAction QueryActionAt(PartLocation location) {
            // A click anywhere but the stock falls back to the base behavior; a stock click
            // returns the subclass's deal action, which may be null.
            if (!location.Matches(@"stock"))
                return base.QueryActionAt(location);

            return CreateDealAction();
        }

        protected override bool IsChangeSelectionAllowedAt(PartLocation location) {
            // A location that is already selected is always allowed.
            if (Selection.Contains(location))
                return true;
            // Otherwise you may select a card only if it completes or starts a discardable pair.
            CardPile pile = PileAt(location);
            // Only the face-up top card of an existing, non-empty pile may be chosen.
            if (pile == null || pile.IsEmpty || location != pile.Top || !pile.TopCard.IsFaceUp)
                return false;
            // With nothing selected, a card is allowed if it belongs to some discardable pair;
            // with one selected, only if the two together are discardable; with two or more
            // selected, it is refused.
            if (Selection.Count != 0 || !DiscardablePairs.Any(pair => pair.Contains(location))) {
                return Selection.Count == 1 && IsSelectionDiscardable(new PartLocation[] { location, Selection[0] });
            }

            return true;
        }

        protected override bool IsSelectionDiscardable(IEnumerable<PartLocation> selection) {
            // A pair matches when all of its locations appear in the selection; extra selected
            // locations do not prevent the match.
            return DiscardablePairs.Any(pair => pair.Intersect(selection).Count() == pair.Length);
        }

        protected int TableauColumns { get; set; }
        /// <summary>
        /// Rows are derived from TotalTableaus, so TableauColumns must be set first: Reversi sets 7
        /// columns then 3 rows, giving 21 tableaus, while zero columns would make this division
        /// fail.
        /// </summary>
        protected int TableauRows {
            get { return TotalTableaus / TableauColumns; }
            set { TotalTableaus = value * TableauColumns; }
        }
        /// <summary>
        /// Names are 1-based and row-major: with 7 columns, column 2 of row 1 is tableau.10.
        /// </summary>
        protected string TableauNameAt(int col, int row) => "tableau." + (row * TableauColumns + col + 1);

        protected Point PointFromTableauLocation(PartLocation location) {
            // Reverses TableauNameAt: when tableau.10 has ordinal 10, the zero-based 9 gives
            // column 9 % 7 = 2 and row 9 / 7 = 1.
            int ordinal = StandardPileNames.GetOrdinal(location) - 1;
            return new Point(ordinal % TableauColumns, ordinal / TableauColumns);
        }
    }
}
