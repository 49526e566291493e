using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// Deals cards, primarily from the deck such as at the beginning of a game, but can deal from any supplied source.
    /// </summary>
    public class Dealer : IDealContext
    {
        /// <summary>
        /// This list is shared with the caller and changed in place: every dealt card is removed
        /// from it.
        /// </summary>
        readonly IList<Card> _deck;
        readonly Action<Card, string> _dealAction;

        /// <summary>Initializes a new instance of the <see cref="Dealer"/> class.</summary>
        /// <param name="deck">The deck from which the cards are dealt.</param>
        /// <param name="dealAction">
        /// Specifies the action to be executed. This is separated in order to facilitate normal logic and undo/redo
        /// operation support.
        /// </param>
        public Dealer(IList<Card> deck, Action<Card, string> dealAction)
        {
            Guard.Against<ArgumentNullException>(deck == null, "deck");
            Guard.Against<ArgumentNullException>(dealAction == null, "dealAction");

            _deck = deck;
            _dealAction = dealAction;
        }

        /// <summary>Deals cards according to the specified script.</summary>
        /// <param name="script">The script to follow.</param>
        public void Deal(IDealAction script)
        {
            if (script != null)
            {
                // Step grows after each pass that leaves the script unfinished, so the final step
                // is not counted. It is also never reset between Deal calls, and the first step
                // runs with Step 0.
                while (!script.Execute(this))
                    ++Step;
            }
        }

        /// <summary>Gets the current step number (incremented after each script step has been run).</summary>
        /// <value>The current step number.</value>
        public uint Step { get; private set; }

        /// <inheritdoc />
        bool IDealContext.IsDeckEmpty
        {
            get
            {
                return _deck.Count == 0;
            }
        }

        /// <inheritdoc />
        void IDealContext.DealCard(Predicate<CardFace> cardSelector, CardOrientation orientation, string toPile)
        {
            Guard.Against<ArgumentNullException>(cardSelector == null, "cardSelector != null");
            Guard.Against<ArgumentNullException>(toPile == null, "toPile != null");

            // The first match in deck order is dealt. If no card matches, an
            // InvalidOperationException is thrown.
            var card = _deck.FirstOrDefault(item => cardSelector(item));
            Guard.Against<InvalidOperationException>(card == null, "No matching card exists in the deck.");

            DealCard(card, orientation, toPile);
        }

        /// <inheritdoc />
        void IDealContext.DealCard(Predicate<CardFace> cardSelector, CardOrientation orientation, Func<Card, string> targetSelector)
        {
            Guard.Against<ArgumentNullException>(cardSelector == null, "cardSelector != null");
            Guard.Against<ArgumentNullException>(targetSelector == null, "targetSelector != null");

            var card = _deck.FirstOrDefault(item => cardSelector(item));
            Guard.Against<InvalidOperationException>(card == null, "No matching card exists in the deck.");

            // The selector sees the card while it is still in the deck and before its orientation
            // changes.
            DealCard(card, orientation, targetSelector(card));
        }

        void DealCard(Card card, CardOrientation orientation, string targetPile)
        {
            Contract.Requires(card != null);
            Contract.Requires(targetPile != null);

            // The orientation is set and the card removed before the deal action runs, so the
            // action receives a card already oriented and no longer in the deck.
            card.Orientation = orientation;
            _deck.Remove(card);
            _dealAction(card, targetPile);
        }
    }
}
