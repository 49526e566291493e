using System;
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.GameModel.Presentation
{
    /// <summary>
    /// Builds the usual parts of a game's presentation: rows, columns and grids spaced by the
    /// context's metrics, piles in the standard styles, spacers, and the cues of empty piles.
    /// </summary>
    public static class PresentationExtensions
    {
        public static SideBySideLayout CreateRowLayout(this IPresentationContext presentation, HorizontalAlignment contentAlignment = HorizontalAlignment.Left)
        {
            var layout = new SideBySideLayout { Direction = SpreadDirection.Horizontal, HorizontalContentAlignment = contentAlignment };
            layout.MaximumSpacing = presentation.Metrics.MaxSpacingAcross;
            layout.MinimumSpacing = presentation.Metrics.MinSpacingAcross;
            return layout;
        }

        public static SideBySideLayout CreateColumnLayout(this IPresentationContext presentation, VerticalAlignment contentAlignment = VerticalAlignment.Top)
        {
            var layout = new SideBySideLayout { Direction = SpreadDirection.Vertical, VerticalContentAlignment = contentAlignment };
            layout.MaximumSpacing = presentation.Metrics.MaxSpacingDown;
            layout.MinimumSpacing = presentation.Metrics.MinSpacingDown;
            return layout;
        }

        public static GridLayout CreateGridLayout(this IPresentationContext presentation, int columns, int rows)
        {
            return new GridLayout { Columns = columns, Rows = rows };
        }

        /// <summary>Adds a visual for each named pile, in order, and returns the layout.</summary>
        public static T AddPiles<T>(this IPresentationContext presentation, T layout, IEnumerable<string> names, VisualTraits traits) where T : CompositeLayout
        {
            foreach (var name in names)
                layout.Add(presentation.CreatePileVisual(name, traits));
            return layout;
        }

        public static T AddTableauPiles<T>(this IPresentationContext presentation, ICardGame game, T layout) where T : CompositeLayout
        {
            return presentation.AddPiles(layout, game.PilesNamed(CardGame.AnyTableau).Select(pile => pile.Name), StandardStyles.Tableau);
        }

        /// <summary>Adds the foundations, whose cues show the base rank and the suits that may still start one.</summary>
        public static T AddFoundationPiles<T>(this IPresentationContext presentation, ICardGame game, T layout, Rank baseRank) where T : CompositeLayout
        {
            var names = game.PilesNamed(CardGame.AnyFoundation).Select(pile => pile.Name).ToList();
            var decks = Math.Max(1, names.Count / CardFace.SuitsPerDeck);
            return presentation.AddPiles(layout, names, presentation.StyleForRepeatedRankFoundation(game, baseRank, decks));
        }

        /// <summary>The stock and, after it in the direction given, the waste.</summary>
        public static SideBySideLayout CreateStockWasteLayout(this IPresentationContext presentation, CardGame game, SpreadDirection direction = SpreadDirection.Horizontal)
        {
            var layout = direction == SpreadDirection.Horizontal ? presentation.CreateRowLayout() : presentation.CreateColumnLayout();
            layout.Add(presentation.CreatePileVisual(CardGame.Stock, presentation.StyleForStock(game)));
            layout.Add(presentation.CreatePileVisual(CardGame.Waste, presentation.StyleForWaste()));
            return layout;
        }

        public static ILayoutSite CreateSpacer(this IPresentationContext presentation, int width, int height)
        {
            return new LayoutArea { MinimumSize = new Size(width, height) };
        }

        public static ILayoutSite CreateMinimalSpacer(this IPresentationContext presentation)
        {
            return presentation.CreateSpacer(presentation.Metrics.MinSpacingAcross, presentation.Metrics.MinSpacingDown);
        }

        public static ILayoutSite CreateCardSpacer(this IPresentationContext presentation)
        {
            return presentation.CreateSpacer(presentation.Metrics.CardSize.Width, presentation.Metrics.CardSize.Height);
        }

        public static VisualTraits StyleForStock(this IPresentationContext presentation, CardGame game)
        {
            return game.CreateStockStyle(presentation.Metrics);
        }

        public static VisualTraits StyleForWaste(this IPresentationContext presentation)
        {
            var style = StandardStyles.Waste;
            style.MinimumSize = presentation.MinimumWasteSize();
            return style;
        }

        /// <summary>Room for a card and two more fanned out beside it.</summary>
        public static Size MinimumWasteSize(this IPresentationContext presentation)
        {
            var metrics = presentation.Metrics;
            return new Size(metrics.CardSize.Width + 2 * metrics.StackingOffsetOnFaceUpCard.Width, metrics.CardSize.Height);
        }

        public static VisualTraits HorizontalStackingStyle(this IPresentationContext presentation)
        {
            var style = StandardStyles.Reserve;
            style.Arrangement = CardArrangement.StackLeftToRight;
            style.ContentFit = ContentFit.FitWidth;
            return style;
        }

        /// <summary>
        /// Foundations that all start at one rank, each suit on as many foundations as there are decks.
        /// </summary>
        public static VisualTraits StyleForRepeatedRankFoundation(this IPresentationContext presentation, ICardGame game, Rank rank, int decks)
        {
            var style = StandardStyles.Foundation;
            style.UpdateBaseCues = (pile, cues) => cues.SetRankCue(rank).SetSuitsLeft(game.PilesNamed(CardGame.AnyFoundation), rank, decks);
            return style;
        }

        public static BaseCues SetRankCue(this BaseCues cues, Rank rank)
        {
            cues.Rank = rank;
            return cues;
        }

        /// <summary>Offers the suits that no non-empty pile matching the pattern starts with.</summary>
        public static BaseCues SetFoundationSuitCue(this BaseCues cues, ICardGame game, string pattern)
        {
            return cues.SetFoundationSuitCue(game.PilesNamed(pattern), CardFace.AllSuits);
        }

        /// <summary>Offers those of the suits that none of the non-empty piles starts with.</summary>
        public static BaseCues SetFoundationSuitCue(this BaseCues cues, IEnumerable<CardPile> piles, IEnumerable<Suit> suits)
        {
            cues.Suits = suits.Except(piles.Where(pile => !pile.IsEmpty).Select(pile => pile.BottomCard.Suit)).ToArray();
            return cues;
        }

        /// <summary>Offers the suits that fewer piles start with, at the rank, than one per deck the piles make up.</summary>
        public static BaseCues SetRepeatedRankFoundationSuitCue(this BaseCues cues, IEnumerable<CardPile> piles, Rank rank)
        {
            var list = piles.ToList();
            return cues.SetSuitsLeft(list, rank, Math.Max(1, list.Count / CardFace.SuitsPerDeck));
        }

        private static BaseCues SetSuitsLeft(this BaseCues cues, IEnumerable<CardPile> piles, Rank rank, int pilesPerSuit)
        {
            var started = piles.Where(pile => !pile.IsEmpty && pile.BottomCard.Rank == rank).Select(pile => pile.BottomCard.Suit).ToList();
            cues.Suits = CardFace.AllSuits.Where(suit => started.Count(startedSuit => startedSuit == suit) < pilesPerSuit).ToArray();
            return cues;
        }
    }
}
