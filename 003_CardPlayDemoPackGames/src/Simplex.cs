/*
 * Defines a one-deck game with no foundations, in which nine tableaus build by same rank
 * regardless of suit. The deal gives each tableau one face-up card whose rank differs from every
 * tableau top already dealt, and puts the rest face down in the stock. After each transaction, any
 * tableau holding CardFace.SuitsPerDeck cards is removed whole, and empty tableaus are then
 * refilled from the stock. The game is complete when every pile is empty.
 */
using System;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using System.ComponentModel.Composition;

namespace CardPlay.DemoPack.Games
{
    [Game("0cc44f62-8e5f-4fb8-bf20-9b2d585223d6", "Simplex", 1, LevelOfSkill.ChanceOnly, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Simplex : StandardCardGame
    {
        public Simplex()
        {
            MaximumDeals = 1;

            CardsPerDeal = 1;
            TotalFoundations = 0;
            TotalTableaus = 9;
            TableauBuildSequence = new CardFaceSequenceSpecification(
                new SuitSequenceSpecification(SuitSequence.DontCare), new RankSequenceSpecification(RankSequence.SameRank)
            );
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            SideBySideLayout outerRow = presentation.CreateColumnLayout(VerticalAlignment.Stretch);

            outerRow.Add(presentation.CreateStockWasteLayout(this, SpreadDirection.Horizontal));

            SideBySideLayout rootLayout = presentation.CreateRowLayout(HorizontalAlignment.Stretch);

            outerRow.Add(rootLayout);

            presentation.AddTableauPiles(this, rootLayout);

            return outerRow;
        }

        public override int PercentComplete
        {
            get
            {
                int totalCards = CardsAtStart;
                int currentCardCount = this.CardPiles.Aggregate(0, (total, pile) => total + pile.Count);
                // Progress is the percentage of starting cards no longer in any pile. For example,
                // 52 cards at the start with 13 left gives 100 - 1300/52 = 75. Integer division
                // truncates the remaining share before the subtraction.
                return 100 - ((100 * currentCardCount) / totalCards);
            }
        }

        protected override bool IsComplete
        {
            get { return this.CardPiles.All(pile => pile.IsEmpty); }
        }

        protected override IDealAction CreateDealScript()
        {
            var script = new DealSequence();
            
            foreach (CardPile tableau in this.PilesNamed("tableau.*"))
            {
                // The predicate accepts a face only when no non-empty tableau's top card shares
                // its rank. It is checked against the tableaus filled so far, so the dealt tops
                // end up with distinct ranks.
                script.Add(new DealCardAction(tableau.Name, face =>
                    this.NonEmptyPilesNamed("tableau.*").All(p => p.TopCard.Rank != face.Rank)
                )
                { Orientation = CardOrientation.FaceUp });
            }

            script.Add(new DealSequence("stock", DealExpression.ForRemainingCards(CardOrientation.FaceDown)));

            return script;
        }

        /// <summary>
        /// Left empty because this class builds its whole deal in CreateDealScript.
        /// </summary>
        protected override void PrepareDealScript(DealScript script)
        {
        }

        protected override void OnTransactionEnding()
        {
            // Tableaus start with one card, are refilled only when empty, and accept only the same
            // rank. A pile of SuitsPerDeck cards is therefore a full set of one rank, and it is
            // removed starting from its bottom card.
            foreach (CardPile p in PilesNamed("tableau.*").Where(pile => pile.Count == CardFace.SuitsPerDeck))
                Execute(new RemovePileAction(this, p.Bottom));

            // This runs after the removals, so piles emptied in that step are refilled in the same
            // transaction ending.
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }
    }
}
