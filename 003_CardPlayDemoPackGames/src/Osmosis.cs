using System;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using static CardPlay.Model.GameModel.Presentation.PresentationExtensions;
using static CardPlay.Model.GameModel.Presentation.StandardStyles;

namespace CardPlay.DemoPack.Games
{
    /// <summary>
    /// Osmosis is an interactive solitaire game played with one deck of cards.
    /// </summary>
    //  **Preparation**
    //  One card is dealt face-up to the first foundation pile; its rank is the base rank of all foundations.
    //  Each of four tableau piles gets three cards face-down and one card face-up. The remaining cards form the stock.

    //  **Play**
    //  Only the face-up top card of a tableau pile can be picked up. A foundation is built in suit, and a card may
    //  only be played to a foundation after the first one when the preceding foundation holds a card of the same rank.
    //  When a tableau card is moved, the card beneath it is turned face-up.
    [Game("1ca6b0e8-50f8-44e7-8ff9-6cd6c4f42423", "Osmosis", 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Osmosis : StandardCardGame
    {
        /// <summary>
        /// The extra piles are added by name, so the layout and deal script must use exactly
        /// "stock" and "waste".
        /// </summary>
        public Osmosis()
        {
            // The Drawable pile is named "stock" and the Discardable pile is named "waste"
            NamesOfAdditionalPiles.AddRange(new [] { "stock", "waste" });
            TotalTableaus = 4;
            // This pattern is used by PrepareDealScript: three face-down cards, then one face-up
            // card on top of each tableau.
            TableauDealPattern = "3 down;1 up";
            // With no build sequence, tableaus take no builds; cards only leave them.
            TableauBuildSequence = CardFaceSequence.None;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var metrics = presentation.Metrics;

            // Compose a layout:
            var layout = new SideBySideLayout                             // Main:
            {
                MaximumSpacing = metrics.MaxSpacingAcross,
                MinimumSpacing = metrics.MaxSpacingAcross,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Top
            };

            // First column - the Stock and Waste 
            var firstCol = new SideBySideLayout { Direction = SpreadDirection.Horizontal };
            // The three columns are added in order: stock and waste, then tableaus, then
            // foundations.
            layout.Add(firstCol);
            firstCol.Add(presentation.CreatePileVisual("stock", CreateStockStyle(metrics)));
            firstCol.Add(presentation.CreatePileVisual("waste", presentation.StyleForWaste()));

            // Second Column - Tableaus  
            var secondCol = presentation.CreateColumnLayout(VerticalAlignment.Top);
            layout.Add(secondCol);
            presentation.AddPiles(secondCol, NamesOfTableaus,
                new VisualTraits
                {
                    Arrangement = CardArrangement.StackLeftToRight,
                    MinimumSize = new Size(metrics.CardSize.Width*3/2, metrics.CardSize.Height)
                });

            //--Foundation--
            var thirdCol = presentation.CreateColumnLayout(VerticalAlignment.Top);
            layout.Add(thirdCol);

            // The style changes below are applied to the object returned by Foundation.
            var style = Foundation;

            style.Arrangement = CardArrangement.StackLeftToRight;
            style.MinimumSize = new Size(
                metrics.MaxStackingSize.Width,
                metrics.CardSize.Height);
            // The cues are refreshed through this callback so the hints follow the current
            // foundation contents.
            style.UpdateBaseCues = UpdateFoundationHints;
            presentation.AddPiles(thirdCol, NamesOfFoundations, style); 
            //--Foundation-- 

            return layout;
        }

        private void UpdateFoundationHints(CardPile pile, BaseCues baseCues)
        {
            // Every foundation shows the rank at the bottom of foundation.1, which the build rule
            // enforces.
            baseCues.Rank = this["foundation.1"].IsEmpty ? FoundationBaseRank : this["foundation.1"].BottomCard.Rank;

            // The hinted suits are those not yet used as the bottom card of a non-empty
            // foundation. For example, with hearts and spades started, only clubs and diamonds are
            // offered.
            baseCues.Suits =
                CardFace.AllSuits
                    .Except(this.NonEmptyPilesNamed("foundation.*").Select(foundation => foundation.BottomCard.Suit))
                    .ToArray();
        }

        /// Pattern used to deal the tableau piles. For example, the format "3 down;1 up" 
        /// deals three cards face-down, and then one card face-up.
        protected string TableauDealPattern { get; set; }

        //  Prepare a script to lay out the cards in the initial deal.
        protected override void PrepareDealScript(DealScript script)
        {
            // This first card sets the base rank, because every later foundation build is checked
            // against foundation.1's bottom card.
            script.DealCardTo("foundation.1");
            // Deals the pattern to each tableau, then the rest face-down to the stock.
            script.DealToEach(NamesOfTableaus, TableauDealPattern);
            script.DealRemainingFaceDownTo("stock");
        }

        //  Determines whether a card can be removed from a tableau.
        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // Only a single face-up top card may be picked up, never a run.
            return action.IsActingOnFaceUpTopCard();
        }

        //  Determine whether a card is allowed to build on a foundation.
        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            if (!action.Location.Matches("foundation.*")) { return false; }

            // foundation.1 sets the base rank and has no neighbour to check.
            var firstFoundation = action.CardGame["foundation.1"];

            if (action.TargetPile != firstFoundation) // Not the 1st pile, so its not bound by restrictions of 1st pile
            {
                // A foundation with no preceding pile is refused.
                var precedingFoundation = action.CardGame.FindPreviousCardPile(action.TargetPile);
                if (precedingFoundation == null ||
                    !IsBuildAllowedOnAdjacentFoundation(action, precedingFoundation))
                {
                    return false; // Can't build a 2nd+ foundation unless previous foundation holds a card of 
                    // the same rank
                }
            }

            // Every foundation, the first included, is built in suit from the rank at the bottom
            // of foundation.1.
            return action.IsBuilding(CardFaceSequence.SameSuit, firstFoundation.BottomCard.Rank);
        }

        // Determines whether the preceding foundation holds a card of the rank being moved.
        protected virtual bool IsBuildAllowedOnAdjacentFoundation(MovePileAction action, CardPile precedingFoundation)
        {
            // Only the bottom card of the moved pile is checked for rank in the preceding
            // foundation.
            return (precedingFoundation.Contains(action.PileBeingMoved.BottomCard.Rank));
        }

        // At the end of each move, our obligation is to turn up any cards facedown in the Tableau.
        protected override void OnTransactionEnding()
        {
            // Runs at the end of each move, so a card left face-down on top of a tableau is turned
            // up before the next move.
            this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
        }
    }
}
