using System;
using System.Linq;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.ActionModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
    {
    /// <summary>
    /// Represents the Cruel solitaire game.
    /// </summary>
    [Game("57cf3c1d-1df2-46b9-8850-369dbcff62ba", FortyThieves.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Cruel : FortyThieves
        {
        #region Building Blocks

        public Cruel()
            {
            // Four foundations for one deck, since the base game counts them for two decks.
            this.TotalDecks = 1;
            this.TotalFoundations = 4;
            this.TotalTableaus = 12;
            // Twelve tableaus of four cards deal out the 48 cards left after the aces go to the
            // foundations.
            this.TableauDealFormat = "4 up";

            this.MaximumDeals = 1;
            this.DealFoundationsInSetup = true;
            this.PreprocessAction = this.AugmentMovePileAction;
            }

        #endregion

        #region Rules

        protected override IAction QueryActionAt (PartLocation location)
            {
            if (!location.Matches ("stock"))
                {
                return base.QueryActionAt (location);
                }

            // Clicking the stock redeals the tableaus rather than dealing from it; nothing happens
            // once no redeal is left.
            if (!this.IsRedealPossible)
                {
                return null;
                }

            return this.CreateRedealAction();
            }

        protected override bool AllowedToBuildEmptyTableau (MovePileAction action)
            {
            // No empty tableaus in this game.

            return false;
            }
        
        /// <summary>
        /// Gathers the cards back to the stock pile.
        /// </summary>
        protected virtual IAction CreateResetStockAction()
            {
            // No reset action is available for this game.

            return null;
            }
        
        /// <summary>
        /// Deals the cards back from the tableau to the stock pile.
        /// </summary>
        IAction CreateRedealAction()
            {
            // Start at zero. Each pile that can be dealt from adds its count to this index.

            PartLocation topOfStock = new PartLocation ("stock", 0);

            ComplexAction redealAction = new ComplexAction();

            // Gathered in reverse so that tableau.1 ends up on top of the stock.
            foreach (CardPile pile in this.PilesNamed ("tableau.*").Where (pile => !pile.IsEmpty).Reverse())
                {
                redealAction.Add (new GatherPileAction (this, new PartLocation (pile.Name, 0), topOfStock));    // From bottom of pile
                topOfStock.Index += pile.Count;
                }
 
            IAction resetAction = this.CreateResetStockAction();

            if (null != resetAction)
                {
                redealAction.Add (resetAction);
                }

            // Restore the cards in the tableau pile.

            foreach (CardPile pile in this.PilesNamed ("tableau.*").TakeWhile (pile => topOfStock.Index > 0))
                {
                topOfStock.Index = Math.Max (0, topOfStock.Index - 4);
                redealAction.Add (new GatherPileAction (this, topOfStock, new PartLocation (pile.Name, 0)));
                }

            // Counts this redeal against the one allowed by MaximumDeals.
            redealAction.Add (new IncrementDealCountAction (this));

            return redealAction;
            }
        
        private IAction AugmentMovePileAction (IAction action)
            {
            // This rule is in effect: whenever a pile is moved, the deal count is reset.
            
            MovePileAction movePileAction = action as MovePileAction;

            if (null != movePileAction)
                {
                ComplexAction buildAction = new ComplexAction();

                buildAction.Add (action);
                // Any pile move restores the redeal allowance, so a redeal is possible again after
                // further play.
                buildAction.Add (new ResetDealCountAction (this));

                return buildAction;
                }
            
            return action;
            }
        #endregion
        }
    }
