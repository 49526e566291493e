/*
 * Defines a Four Seasons variant with twelve tableaus that build down in alternating colours, and
 * lays them out between two side columns of foundations. CreatePresentation builds a single
 * horizontal row from left to right: a two-row grid with foundations 1 and 2, a spacer, a centre
 * column, another spacer, and a second grid with foundations 3 and 4. The centre column holds
 * stock and waste above two rows of tableaus. The tableau names are split by position, so the
 * first six go in the upper row and the rest in the lower row.
 */
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using System.ComponentModel.Composition;

namespace CardPlay.DemoPack.Games.FourSeasonsVariants
{
    [Game("6a798664-9bcd-4723-bd46-ecbf755d6e10", FourSeasons.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.LessThan5Minutes)]
    public class Simplicity : FourSeasons
    {
        public Simplicity()
        {
            TotalTableaus = 12;
            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
        }
        
        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var rootLayout = presentation.CreateRowLayout(HorizontalAlignment.Stretch);

            // Both foundation grids use this variable. Each block assigns a new grid and adds it
            // to the row before filling it, so the left grid is complete before the variable is
            // reassigned.
            UniformGridLayout outerColLayout;

            // add spread foundations on left
            {
                outerColLayout = new UniformGridLayout { Columns = 1, Rows = 2 };

                rootLayout.Add(outerColLayout);
                // The last AugmentStyle argument is true only for foundations and false for
                // tableaus. Within each grid the first pile aligns to the top and the second to
                // the bottom, so the pair sits in the two grid rows.
                outerColLayout.Add(presentation.CreatePileVisual("foundation.1", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Top, presentation.Metrics.CardSize, true)));
                outerColLayout.Add(presentation.CreatePileVisual("foundation.2", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Bottom, presentation.Metrics.CardSize, true)));
            }

            // tableaus and waste
            {
                rootLayout.Add(presentation.CreateMinimalSpacer());

                var innerCol = presentation.CreateColumnLayout();
                rootLayout.Add(innerCol);

                var wasteAndStock = presentation.CreateRowLayout();
                innerCol.Add(wasteAndStock);
                
                var stock = StandardStyles.Stock;
                // The empty stock shows a redeal cue only while IsRedealPossible is true. Because
                // this is a lambda, the check runs each time the cue is read, not once here.
                stock.EmptyCue = () => this.IsRedealPossible ? EmptyPileCue.Redeal : EmptyPileCue.None;
                // The minimum height is one card plus the minimum downward spacing, with no
                // minimum width. This keeps the stock/waste row at least that tall even when the
                // stock is empty.
                stock.MinimumSize = new Size(0, presentation.Metrics.CardSize.Height + presentation.Metrics.MinSpacingDown);

                wasteAndStock.Add(presentation.CreatePileVisual("stock", stock));
                wasteAndStock.Add(presentation.CreatePileVisual("waste", StandardStyles.Waste));

                wasteAndStock.HorizontalContentAlignment = HorizontalAlignment.Center;

                var row1 = presentation.CreateRowLayout();
                var row2 = presentation.CreateRowLayout();

                // TotalTableaus is 12, so Take(6) and Skip(6) give two rows of six. With a
                // different total, only the second row would change length.
                presentation.AddPiles(row1, NamesOfTableaus.Take(6), AugmentStyle(presentation, HorizontalAlignment.Center, VerticalAlignment.Top, presentation.Metrics.CardSize, false));
                presentation.AddPiles(row2, NamesOfTableaus.Skip(6), AugmentStyle(presentation, HorizontalAlignment.Center, VerticalAlignment.Top, presentation.Metrics.CardSize, false));

                innerCol.Add(row1);
                innerCol.Add(presentation.CreateMinimalSpacer());
                innerCol.Add(row2);
            }

            rootLayout.Add(presentation.CreateMinimalSpacer());

            // add spread foundations on right
            { 
                outerColLayout = new UniformGridLayout { Columns = 1, Rows = 2 };

                rootLayout.Add(outerColLayout);
                outerColLayout.Add(presentation.CreatePileVisual("foundation.3", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Top, presentation.Metrics.CardSize, true)));
                outerColLayout.Add(presentation.CreatePileVisual("foundation.4", AugmentStyle(presentation, HorizontalAlignment.Left, VerticalAlignment.Bottom, presentation.Metrics.CardSize, true)));
            }

            return rootLayout;
        }
    }
}
