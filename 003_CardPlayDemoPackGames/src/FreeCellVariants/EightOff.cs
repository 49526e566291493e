/*
 * Defines a FreeCell-family game with eight tableaus and eight reserve cells, only four of which
 * receive a card at the start. The layout is a three-column grid: foundations stacked in the first
 * column, a spacer, and a reserve row placed above a tableau row in the third column. The deal
 * script gives reserves 1 to 4 one face-up card each and every tableau six.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.FreeCellVariants
    {
    /// <summary>
    /// Represents the Eight Off game.
    /// </summary>
    [Game("6053ab13-7077-4b6c-bb7d-4fc1b1d7f355", FreeCellBase.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class EightOff : FreeCellBase
        {
        #region Building Blocks

        public EightOff()
            {
            this.TotalTableaus = 8;
            this.TotalReserves = 8;
            }

        #endregion

        #region Layout

        public override ILayoutSite CreatePresentation (IPresentationContext presentation)
            {
            LayoutMetrics metrics = presentation.Metrics;

            // The one row of three cells matches the three Add calls below: foundation column,
            // spacer, and the combined reserve-and-tableau stack, all aligned at their top edges.
            GridLayout rows = new GridLayout { Columns = 3, Rows = 1, HorizontalContentAlignment = HorizontalAlignment.Center, VerticalContentAlignment = VerticalAlignment.Top };

            /*  Present the layout in three columns:
                    Column 1: foundation piles.
                    Column 2: a spacer.
                    Column 3: reserve piles and tableau piles.
            */

            // Column 1: Create a column that contains foundation piles.
            
            SideBySideLayout foundRow = presentation.CreateColumnLayout (VerticalAlignment.Top);
            
            foreach (string pileName in from pile in this.PilesNamed ("foundation.*") select pile.Name)
                {
                foundRow.Add (presentation.CreatePileVisual (pileName, StandardStyles.Foundation));
                }
            
            rows.Add (foundRow);
            rows.Add (presentation.CreateMinimalSpacer());

            // Column 3: Stack the reserve row above the tableau row.

            SideBySideLayout mainRow = new SideBySideLayout {
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Direction = SpreadDirection.Vertical,
                MinimumSpacing = metrics.MinSpacingDown,
                MaximumSpacing = metrics.MinSpacingDown };

            // mainRow stacks its children vertically, and its minimum and maximum spacing are
            // equal, so the gap between the reserve row and the tableau row stays fixed at
            // MinSpacingDown.
            SideBySideLayout reserveRow = presentation.CreateRowLayout (HorizontalAlignment.Stretch);

            // Reserves show an outline when empty, which matters because four of the eight start
            // empty. Their cards sit squarely on one another and are scaled to the cell width.
            VisualTraits reserveStyle = new VisualTraits
                {
                EmptyCue = () => EmptyPileCue.Outlined,
                Arrangement = CardArrangement.StackSquare,
                ContentFit = ContentFit.FitWidth
                };

            foreach (string name in from pile in this.PilesNamed ("reserve.*") select pile.Name)
                {
                reserveRow.Add (presentation.CreatePileVisual (name, reserveStyle));
                }
            
            mainRow.Add (reserveRow);

            SideBySideLayout tableauRow = presentation.CreateRowLayout (HorizontalAlignment.Stretch);

            foreach (string name in from pile in this.PilesNamed ("tableau.*") select pile.Name)
                {
                tableauRow.Add (presentation.CreatePileVisual (name, StandardStyles.Tableau));
                }
            
            mainRow.Add (tableauRow);

            rows.Add (mainRow);
            return rows;
            }

        #endregion

        #region Progression

        protected override void PrepareDealScript (DealScript script)
            {
            // The pattern limits the single-card deal to reserves numbered 1 to 4, so reserves 5
            // to 8 start empty.
            foreach (string name in (from pile in this.PilesNamed ("reserve.[1-4]") select pile.Name))
                {
                script.Deal ("1 up").To (name);
                }

            // Eight tableaus of six cards take 48 cards; with the four reserve cards that makes
            // 52.
            foreach (string name in (from pile in this.PilesNamed ("tableau.*") select pile.Name))
                {
                script.Deal ("6 up").To (name);
                }
            }

        #endregion
        }
    }
