/*
 * Sets up a Baker's Dozen-style game on top of the Canister layout. Two aces start on the
 * foundations, ten tableaus get five face-up cards each, and only a tableau's top card may be
 * moved. After the initial deal, a handler reorders each tableau so that kings sit beneath the
 * other cards. This matters because nothing may be built on a king and an emptied tableau can
 * never be refilled.
 */
using System;
using CardPlay.Model.CardModel;
using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using CardPlay.DemoPack.Games.KlondikeVariants;

namespace CardPlay.DemoPack.Games.BakersDozenVariants
    {
    [Game("474d7c80-a5cd-4aa3-b4ec-a3010d109548", GoodMeasure.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class GoodMeasure : Canister
        {
        public const string FamilyName = "Baker's Dozen";

        #region Building Blocks

        public GoodMeasure()
            {
            // This runs after the Canister constructor, so 10 replaces its 8 tableaus and any-suit
            // descending building replaces alternating colours.
            this.TotalTableaus = 10;
            this.TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
            this.InitialDealCompleted += this.OnDealCompleted;
            }

        #endregion

        #region Progression
        
        protected override void PrepareDealScript (DealScript script)
            {
            // Dealing the two aces first leaves 50 cards, exactly 10 tableaus of 5 for the next
            // line.
            script.Deal ("face(hearts ace) up").To ("foundation.1");
            script.Deal ("face(spades ace) up").To ("foundation.2");
        
            script.DealToEach (this.NamesOfTableaus, "5 up");
            }

        #endregion

        #region Rules

        protected override bool AllowedToPickupAtTableau (RemovePileAction action)
            {
            return action.IsActingOnFaceUpTopCard();
            }

        protected override bool AllowedToBuildEmptyTableau (MovePileAction action)
            {
            // No empty tableaus in this game.

            return false;
            }

        /// <summary>
        /// The &amp;&amp; short-circuits, so a king on top refuses every move before the base
        /// sequence rule is consulted.
        /// </summary>
        protected override bool AllowedToBuildNonEmptyTableau (MovePileAction action)
            {
            // Nothing can be built on a king.

            return action.TargetPile.TopCard.Rank != Rank.King && base.AllowedToBuildNonEmptyTableau (action);
            }

        #endregion

        #region Helpers
        
        private void OnDealCompleted (object sender, EventArgs e)
            {
            // Sort the tableau so that the kings are at the end of the pile.

            foreach (CardPile tableau in this.PilesNamed ("tableau.*"))
                {
                // Kings compare as smaller than any other card, and every other pair compares
                // equal. Kings therefore move toward index 0, the bottom of the pile; a pile
                // reading 7, K, 3 from index 0 becomes K first. The comparer puts no order on the
                // remaining cards.
                tableau.Sort ((a, b) =>
                    {
                    if (a.Rank != Rank.King && b.Rank == Rank.King)
                        return 1;
 
                    if (a.Rank == Rank.King && b.Rank != Rank.King)
                        return -1;
                    
                    return 0;
                    });
                }
            }
        #endregion
        }
    }
