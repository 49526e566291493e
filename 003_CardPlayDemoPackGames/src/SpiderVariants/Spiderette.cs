/*
 * Plays a one-deck Spider game on seven tableaus, a stock and a waste that collects completed
 * runs. Tableaus build down in the same suit, and a face-up run in that sequence can be picked up
 * as one. Clicking the stock top deals to the tableaus only when none is empty, and clicking a
 * face-up card that heads a full same-suit run moves the run to the waste. After each transaction
 * face-down tops are turned up, and progress counts the cards no longer in the stock or tableaus.
 */
namespace CardPlay.DemoPack.Games.SpiderVariants
{
    using System;
    using System.Linq;
    using Model;
    using Model.ActionModel;
    using Model.CardModel;
    using Model.GameModel;
    using Model.GameModel.Actions;
    using Model.GameModel.Presentation;
    using Model.Layout;
    using Model.Primitives;

    [Game("3f657c0e-1af3-428a-ad3c-c8ed0f001256", Spiderette.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class Spiderette : StandardCardGame
    {
        public const string FamilyName = "Spider";
        /// <summary>
        /// Pile-name pattern for PercentComplete; the waste is left out so cards moved there count
        /// as done.
        /// </summary>
        private const string StockOrAnyTableau = @"(stock|tableau.*)";

        public Spiderette()
        {
            NamesOfAdditionalPiles.AddRange(new[] { "stock", "waste" });
            MaximumDeals = 1;
            TotalDecks = 1;
            TotalTableaus = 7;
            TotalFoundations = 0;
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var metrics = presentation.Metrics;
            var stockStyle = CreateStockStyle(metrics);
            // StackTower shifts the stock sideways once per group of tableau-count cards, and the
            // minimum width of one and a half cards leaves room for those shifts.
            stockStyle.Arrangement = StackTower;
            stockStyle.EmptyCue = null;
            stockStyle.MinimumSize = new Size(metrics.CardSize.Width * 3 / 2, metrics.CardSize.Height);
            var tableauRow = presentation.CreateRowLayout(HorizontalAlignment.Stretch);
            foreach (var tableau in PilesNamed("tableau.*"))
                tableauRow.Add(presentation.CreatePileVisual(tableau.Name, StandardStyles.Tableau));

            var layout = new SideBySideLayout
                   {
                       presentation.CreatePileVisual("stock", stockStyle),
                       tableauRow,
                   };
            layout.VerticalContentAlignment = VerticalAlignment.Stretch;
            return layout;
        }

        public override int PercentComplete
        {
            get
            {
                var remainingCards = PilesNamed(Spiderette.StockOrAnyTableau).Aggregate(0, (total, pile) => total + pile.Count);
                var totalCards = TotalDecks * CardFace.CardsPerStandardDeck;
                // With one deck of 52 and 26 cards still in stock and tableaus, (52 - 26) * 100 /
                // 52 = 50.
                return (totalCards - remainingCards) * 100 / totalCards;
            }
        }

        protected override bool IsComplete
        {
            get { return this["stock"].IsEmpty && PilesNamed("tableau.*").All(pile => pile.IsEmpty); }
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.Deal("up").To("tableau.1");
            script.Deal("down;up").To("tableau.2");
            script.Deal("down;down;up").To("tableau.3");
            script.Deal("down;down;down;up").To("tableau.4");
            script.Deal("down;down;down;down;up").To("tableau.5");
            script.Deal("down;down;down;down;down;up").To("tableau.6");
            script.Deal("down;down;down;down;down;down;up").To("tableau.7");
            // Tableau N gets N - 1 face-down cards under one face-up card, 28 in all, and the
            // stock takes the other 24.
            script.Deal(";;;;;;;24 down").To("stock");
        }

        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            return action.IsActingOnFaceUpTopPileInSequence(TableauBuildSequence);
        }

        protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        {
            // A tableau whose top card is of the foundation base rank cannot be built on.
            return action.TargetPile.TopCard.Rank != FoundationBaseRank
                && action.IsBuilding(TableauBuildSequence);
        }

        protected override IAction QueryActionAt(PartLocation location)
        {
            var sourceCard = CardAt(location);
            if (sourceCard == null)
                return null;
            // Only the stock's top card deals, and no deal is offered while any tableau is empty.
            if (location.Matches("stock") && location.Index == this["stock"].TopIndex)
            {
                if (!this.AnyEmptyPilesNamed("tableau.*"))
                    return new DealOutTableauAction(this, location);
                else
                    return null;
            }
            if (sourceCard.IsFaceUp)
            {
                var removePile = new RemovePileAction(this, location);
                // A face-up card heading a full suit of cards, same suit and descending to the
                // top, sends that run to the waste instead of the normal pickup.
                if (removePile.PileBeingRemoved.Count == CardFace.RanksPerSuit &&
                    removePile.PileBeingRemoved.IsInSequence(CardFaceSequence.SameSuitDescendingRank))
                    return new MovePileAction(this, removePile, new PartLocation("waste"));
            }
            return base.QueryActionAt(location);
        }

        protected override void OnTransactionEnding()
        {
            // Turns up a face-down card left on top of a tableau once the cards above it have
            // moved away.
            this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
        }

        private Size[] StackTower(CardPile pile, LayoutMetrics metrics)
        {
            Guard.Against<ArgumentNullException>(pile == null, "pile");

            var offset = new Size(metrics.StackingOffsetOnFaceUpCard.Width / 2, 0);
            var offsets = new Size[pile.Count];
            var tableauCount = PilesNamed("tableau.*").Count();
            // offsets[0] keeps its default; each later card copies the previous offset and adds
            // half the face-up stacking width when its index is a multiple of the tableau count,
            // so with 7 tableaus cards 0 to 6 share one position, 7 to 13 the next, and so on.
            for (var i = 1; i < pile.Count; i++)
            {
                var spacingIncrement = ((i % tableauCount) == 0) ? offset : Size.Empty;
                offsets[i] = offsets[i - 1] + spacingIncrement;
            }
            return offsets;
        }
    }
}
