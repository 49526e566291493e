/*
 * Plays a Forty Thieves variant in which three-card stock deals alternate between two waste piles.
 * The constructor registers the extra waste pile, sets the deal and build rules, and installs a
 * preprocess hook. That hook wraps every deal action so that, after the cards land, the deal
 * target flips to the other waste pile, and undoing the deal flips it back. The layout puts stock
 * and both wastes beside the foundations on the first row and the twelve tableaus on the second.
 */
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
    {
    /// <summary>
    /// Represents The Spark solitaire game.
    /// </summary>
    [Game("c358f3b6-9e47-436d-a5cc-fb05c42e721c", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class TheSpark : FortyThieves
        {
        #region Data

        const string AlternateWaste = "waste.1";

        #endregion

        #region Building Blocks

        public TheSpark()
            {
            // Registering this name gives the game the pile that the layout and the deal-target
            // switch below refer to by name.
            this.NamesOfAdditionalPiles.Add (AlternateWaste);

            this.CardsPerDeal = 3;
            this.TotalTableaus = 12;
            this.TableauDealFormat = "1 up";
            this.TableauBuildSequence = CardFaceSequence.SameSuitAscendingRank;
            this.FoundationBuildSequence = CardFaceSequence.SameSuitDescendingRank;
            this.FoundationBaseRank = Rank.King;
            this.DealFoundationsInSetup = true;
            this.PreprocessAction = this.AugmentDealAction;
            }

        #endregion

        #region Layout

        public override ILayoutSite CreatePresentation (IPresentationContext presentation)
            {
            LayoutMetrics metrics = presentation.Metrics;

            // One column of two rows: stock, wastes and foundations above, tableaus below.
            GridLayout rows = new GridLayout { Columns = 1, Rows = 2, HorizontalContentAlignment = HorizontalAlignment.Center };

            // Line 1: Stock and waste.
            
            GridLayout firstRow = new GridLayout { Columns = 3, Rows = 1 };
            
            // Stock and both wastes share this one cell, which fills the first of firstRow's three
            // columns; the spacer and the foundation row fill the other two.
            SideBySideLayout wasteCell = new SideBySideLayout();
            
            wasteCell.Add (presentation.CreatePileVisual ("stock", this.CreateStockStyle (metrics)));
            wasteCell.Add (presentation.CreatePileVisual ("waste", presentation.StyleForWaste()));
            wasteCell.Add (presentation.CreatePileVisual (AlternateWaste, presentation.StyleForWaste()));
            
            firstRow.Add (wasteCell);
            firstRow.Add (presentation.CreateMinimalSpacer());

            // Line 1: Create a row that contains foundation piles.

            SideBySideLayout foundRow = presentation.CreateRowLayout (HorizontalAlignment.Stretch);
            
            foreach (string pileName in from pile in this.PilesNamed ("foundation.*") select pile.Name)
                {
                foundRow.Add (presentation.CreatePileVisual (pileName, StandardStyles.Foundation));
                }
            
            firstRow.Add (foundRow);

            rows.Add (firstRow);

            // Line 2: Create a row that contains the tableau piles.

            SideBySideLayout tabRow = presentation.CreateRowLayout (HorizontalAlignment.Stretch);

            foreach (string tabName in from tab in this.PilesNamed ("tableau.*") select tab.Name)
                {
                tabRow.Add (presentation.CreatePileVisual (tabName, StandardStyles.Tableau));
                }

            rows.Add (tabRow);

            return rows;
            }

        #endregion

        #region Actions

        /// <summary>
        /// Called to preprocess all actions. Modifies deal actions to use the alternate waste pile.
        /// </summary>
        private IAction AugmentDealAction (IAction action)
            {
            DealAction dealAction = action as DealAction;

            if (null == dealAction)
                return action;

            // Switch to the other waste pile after the deal, and restore it when the deal is reversed.
            
            ComplexAction complexAction = new ComplexAction();
            
            complexAction.Add (action);
            
            // This is added after the deal itself, so each deal still lands on the current target
            // and only the next deal goes elsewhere. With the target "waste", three cards go there
            // and the target becomes "waste.1"; the following deal lands on "waste.1" and switches
            // back. Any name other than "waste" switches to "waste".
            complexAction.Add (new DelegatingAction<string>
                {
                // Use whichever waste pile isn't currently selected.
                
                OnExecute = () => this.ModifyDealTarget (this.NameOfDealTarget == "waste" ? AlternateWaste : "waste"),

                // Restore the waste pile to the name it had before the deal action was executed.

                OnReverse = (previousName) => this.ModifyDealTarget (previousName)
                });
            
            return complexAction;
            }

        /// <summary>
        /// Returns the name it replaced, so the execute step can hand back the earlier target for
        /// the reverse step to restore.
        /// </summary>
        private string ModifyDealTarget (string name)
            {
            string previousName = this.NameOfDealTarget;
            this.NameOfDealTarget = name;
            return previousName;
            }
        #endregion
        }
    }
