/*
 * Shared base for the Sly Fox family: two decks, eight foundations, extra stock and waste piles,
 * 20 cards per deal, and a tableau grid of 5 columns by 4 rows. CreatePresentation builds one row
 * containing a stock/waste column that the subclass fills through PrepareStockPresentation, then
 * the tableau grid, then an Ace foundation column and a King foundation column. The tableau count
 * comes from the grid: setting TableauRows writes rows times TableauColumns into TotalTableaus.
 * Foundation moves follow only the two-deck building check.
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
using System.ComponentModel.Composition;

namespace CardPlay.DemoPack.Games.SlyFoxVariants
{
    public abstract class TwentyBase : StandardCardGame
    {
        protected TwentyBase()
        {
            // customization
            NamesOfAdditionalPiles.AddRange(new[] { "stock", "waste" });
            CardsPerDeal = 20;
            TotalDecks = 2;
            TotalFoundations = 8;
            TableauColumns = 5;
            // TableauColumns must be set before this line, because the TableauRows setter
            // multiplies by it: 4 rows × 5 columns sets TotalTableaus to 20.
            TableauRows = 4;
        }

        public const string FamilyName = "Sly Fox";

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            LayoutMetrics metrics = presentation.Metrics;

            // Tableaus are drawn as square stacks. The minimum size is a card plus the across
            // spacing and the largest down spacing, so each grid cell keeps that size even when
            // its pile is empty.
            VisualTraits tableauStyle = new VisualTraits
            {
                Arrangement = CardArrangement.StackSquare,
                EmptyCue    = () => EmptyPileCue.CardSite,
                ContentFit  = ContentFit.Ignore,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment   = VerticalAlignment.Top,
                MinimumSize         = metrics.CardSize + new Size(metrics.MinSpacingAcross, metrics.MaxSpacingDown)
            };

            SideBySideLayout rootLayout = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            SideBySideLayout stockWasteColumn = presentation.CreateColumnLayout();

            rootLayout.Add(stockWasteColumn);
            rootLayout.Add(presentation.CreateMinimalSpacer());

            // The column is already first in the row; the subclass fills it here with its stock
            // and waste visuals.
            PrepareStockPresentation(presentation, stockWasteColumn);

                // The grid is added to the row now but filled with piles only after the foundation
                // columns. Its position is set by the order of the Add calls.
                UniformGridLayout tableaus = new UniformGridLayout
                {
                    Columns = this.TableauColumns,
                    Rows = this.TableauRows
                };

                rootLayout.Add(tableaus);
                rootLayout.Add(presentation.CreateMinimalSpacer());
            
                // foundations
                var repeatedRanks = new[] { Rank.Ace, Rank.King };

                // Iteration i takes SuitsPerDeck foundations starting at i*SuitsPerDeck. With four
                // suits, foundations 1–4 get the Ace style and 5–8 the King style.
                for (int i = 0; i < repeatedRanks.Length; i++)
                {
                    // A spacer comes before each foundation column, so the first column has two
                    // spacers between it and the grid.
                    rootLayout.Add(presentation.CreateMinimalSpacer());

                    SideBySideLayout foundationColumn = presentation.CreateColumnLayout();
                    rootLayout.Add(foundationColumn);
                    
                    presentation.AddPiles(
                        foundationColumn,
                        NamesOfFoundations.Skip(i * CardFace.SuitsPerDeck).Take(CardFace.SuitsPerDeck),
                        presentation.StyleForRepeatedRankFoundation(this, repeatedRanks[i], 1)
                    );
                }

                presentation.AddPiles(tableaus, NamesOfTableaus, tableauStyle);

            return rootLayout;
        }

        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            // This replaces the inherited rule entirely: only moves that pass the two-deck
            // foundation check are allowed.
            return action.IsBuildingTwoDeckFoundation();
        }

        protected abstract void PrepareStockPresentation(IPresentationContext presentation, SideBySideLayout stockWasteColumn);

        /// <summary>
        /// Gets or sets the number of columns in the tableau.
        /// </summary>
        protected int TableauColumns
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of rows in the tableau.
        /// </summary>
        protected int TableauRows
        {
            // The row count is derived, not stored: 20 tableaus over 5 columns reads back as 4. A
            // total that does not divide evenly by the columns truncates.
            get { return TotalTableaus / TableauColumns; }
            set { TotalTableaus = value * TableauColumns; }
        }

        /// <summary>
        /// Gets the path name of the tableau pile at the specified column and row.
        /// </summary>
        /// <param name="col">The zero-based column position.</param>
        /// <param name="row">The zero-based row position.</param>
        /// <returns>The partial tableau path name for the specified position.</returns>
        protected string TableauNameAt(int col, int row)
        {
            // Names are row-major and one-based: column 2, row 1 with 5 columns gives 1*5 + 2 + 1,
            // so tableau.8.
            return "tableau." + ((row * TableauColumns) + col + 1);
        }

        protected Point PointFromTableauLocation(PartLocation location)
        {
            // Subtracting 1 makes the ordinal zero-based. An ordinal of 8 gives 7, so column 7 % 5
            // = 2 and row 7 / 5 = 1, which matches TableauNameAt(2, 1).
            int ordinal = StandardPileNames.GetOrdinal(location) - 1;
            return new Point(ordinal % TableauColumns, ordinal / TableauColumns);
        }
    }
}
