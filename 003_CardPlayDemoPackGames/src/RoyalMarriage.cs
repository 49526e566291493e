using System;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.ActionModel;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games
    {
    /// <summary>
    /// Represents the Royal Marriage game.
    /// </summary>
    [Game("29d66f7e-a39d-497a-9934-601ef30241a0", "Royal Marriage", 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class RoyalMarriage : StandardCardGame
        {
        #region Building Blocks

        /// <summary>
        /// One pass through the stock, turning one card at a time onto the waste.
        /// </summary>
        public RoyalMarriage()
            {
            this.MaximumDeals = 1;
            this.CardsPerDeal = 1;
            }

        #endregion

        #region Presentation

        public override ILayoutSite CreatePresentation (IPresentationContext presentation)
            {
            LayoutMetrics metrics = presentation.Metrics;

            GridLayout columns = new GridLayout { Columns = 1, Rows = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                    MinimumSize = new Size (metrics.CardSize.Width * 5, metrics.CardSize.Height) };
                
                // Present stock and waste, with stock centered above the waste.

            VisualTraits stockStyle = new VisualTraits
                {
                Arrangement = CardArrangement.StackTower,
                
                // The stock pile is overlapped by a card, which makes it seem to contain 
                // one more card than it really does. Give the stock pile room for that
                // overlapping card.

                MinimumSize = new Size (metrics.CardSize.Width, (metrics.CardSize.Height * 9) / 8),
                HorizontalAlignment = HorizontalAlignment.Center
                };

            columns.Add (presentation.CreatePileVisual ("stock", stockStyle));

            VisualTraits wasteStyle = new VisualTraits
                {
                Arrangement = CardArrangement.StackLeftToRight,
                ContentFit = ContentFit.FitWidth
                };

            columns.Add (presentation.CreatePileVisual ("waste", wasteStyle));

            return columns;
            }

        #endregion

        #region Overrides

        /// <summary>
        /// Counts down from the full deck to the two cards that must remain; 50 cards left in a
        /// 52-card deck gives 100 - (100 * 48) / 50 = 4.
        /// </summary>
        public override int PercentComplete
            {
            get
                {
                int totalCards = CardFace.CardsPerStandardDeck;

                // Sums the counts of every pile, so cards taken out of play are the only ones not
                // counted.
                int nCardsLeft = (from pile in CardPiles select pile.Count).Aggregate (0, (total, pile) => total + pile);

                // The minus two on both sides makes a finished game, with two cards left, read
                // exactly 100.
                return 100 - ((100 * (nCardsLeft - 2)) / (totalCards - 2));
                }
            }

        protected override bool IsComplete
            {
            // Won when the stock is spent and only two cards are left in the waste.
            get { return this["stock"].IsEmpty && this["waste"].Count == 2; }
            }

        protected override bool IsOver
            {
            // Lost once the stock is spent and no card in the waste can be taken away.
            get { return this["stock"].IsEmpty && !IsRemovePossible; }
            }

        protected override System.Collections.Generic.IEnumerable<string> InitialPileNames
            {
            get
                {
                return new string[]
                    {
                    "stock", "waste"
                    };
                }
            }

        /// <summary>
        /// The queen starts at the bottom of the waste and the king at the bottom of the stock, so
        /// the king is the last card turned over.
        /// </summary>
        protected override void PrepareDealScript (DealScript script)
            {
            script.Deal ("face(hearts queen) up").To ("waste");
            script.Deal ("face(hearts king) down").To ("stock");
            script.DealRemainingFaceDownTo ("stock");
            }

        protected override IAction QueryActionAt (PartLocation location)
            {
            Card card = CardAt (location);

            if (null != card)
                {
                // If a card in the waste pile can be involved in a removal, add it to the list of actions.
                
                #region waste

                if (location.Path == "waste")
                    {
                    // Index 0 and the top index never qualify, so the first and last waste cards
                    // are never removed.
                    int[] removalSet = GetCardsToBeRemovedAt (location.Index);
                    if (null != removalSet)
                        {
                        ComplexAction action = new ComplexAction();

                        // Every action removes the card at the first index, because each removal
                        // shifts the next card down into that slot; removing one pair removes the
                        // same index twice.
                        foreach (RemoveCardAction removeAction in from ix in removalSet select new RemoveCardAction (this, new PartLocation ("waste", removalSet[0])))
                            action.Add (removeAction);

                        return action;
                        }
                    }

                #endregion

                // If no removal is possible, allow the stock pile to be reset.

                else if (!IsRemovePossible)
                    {
                    // Any card outside the waste falls through to the base action, such as dealing
                    // from the stock, only when nothing can be removed.
                    return base.QueryActionAt (location);
                    }
                }

            // If a card in the stock pile can't be reset, or if nothing is to be removed, 
            // there's nothing to be done.

            return null;
            }

        #endregion

        #region Helpers

        private static bool SameSuitOrRank (CardFace card1, CardFace card2)
            {
            return card1.Rank == card2.Rank || card1.Suit == card2.Suit;
            }

        #endregion

        #region Calculated Properties

        /// <summary>
        /// Gets a value that indicates whether removal is possible.
        /// </summary>
        bool IsRemovePossible
            {
            get 
                {
                int nCardsInWaste = this["waste"].Count;

                // One card or fewer can never enclose a card, so the search is skipped.
                return nCardsInWaste > 1
                ? Enumerable.Range (1, nCardsInWaste).Any (i => GetCardsToBeRemovedAt (i) != null)
                : false;
                }
            }

        /// <summary>
        /// Determines the cards to be removed, given the specified index.
        /// </summary>
        int[] GetCardsToBeRemovedAt (int position)
            {
            CardPile waste = this["waste"];

            // A card can go only if it has a neighbour on both sides in the waste.
            if (position > 0 && position < waste.TopIndex)
                {
                Card card0 = waste.CardAt (position - 1);
                Card card2 = waste.CardAt (position + 1);

                if (SameSuitOrRank (card0, card2))      // Card at point matches.
                    return new int[] { position };
                
                // Two adjacent cards go together when the cards on either side of the pair match.
                if (position > 1 && SameSuitOrRank (waste.CardAt (position - 2), card2))       // Two away matches.
                    return new int[] { position - 1, position };
                
                // Same as above with the pair extending upward; position + 2 must not pass the top
                // index.
                if (position < (waste.TopIndex - 1) && SameSuitOrRank (card0, waste.CardAt (position + 2)))
                    return new int[] { position, position + 1 };
                }

            return null;
            }

        #endregion
        }
    }
