using System;
using System.Diagnostics.Contracts;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// Represents a standard playing card.
    /// </summary>
    public class Card
    {
        private readonly CardFace _face;

        public event EventHandler Flipped;

        private CardOrientation _orientation;

        /// <param name="backDesign">
        /// A number that specifies the design of the back face of the card, used only for display; the default is
        /// <c>0</c>, which corresponds to the standard back of a card.
        /// </param>
        public Card(Rank rank, Suit suit, int backDesign = 0)
            : this(new CardFace(rank, suit), backDesign)
        {
        }

        /// <param name="face">The card face represents the front of the card.</param>
        /// <param name="backDesign">
        /// A number that specifies the design of the back face of the card, used only for display; the default is
        /// <c>0</c>, which corresponds to the standard back of a card.
        /// </param>
        public Card(CardFace face, int backDesign = 0)
        {
            Guard.Against<ArgumentNullException>(face == null, "face");

            _face = face;
            // New cards always start face down.
            _orientation = CardOrientation.FaceDown;
            BackDesign = backDesign;
        }

        public CardFace Face
        {
            get { return _face; }
        }

        public Rank Rank
        {
            get { return Face.Rank; }
        }

        public Suit Suit
        {
            get { return Face.Suit; }
        }

        /// <summary>
        /// Gets a value that indicates the design of the back face of the card, which is used only for display; a value
        /// of zero indicates the standard back design of a card.
        /// </summary>
        public int BackDesign { get; private set; }

        public CardOrientation Orientation
        {
            get { return _orientation; }
            set
            {
                // Flipped is raised only on a real change, so assigning the current orientation
                // raises nothing.
                if (value != Orientation)
                {
                    _orientation = value;
                    RaiseFlipped();
                }
            }
        }

        public bool IsFaceUp
        {
            get { return _orientation == CardOrientation.FaceUp; }
            // Goes through Orientation so that Flipped is raised.
            set { Orientation = value ? CardOrientation.FaceUp : CardOrientation.FaceDown; }
        }

        /// <summary>
        /// Turns the card over face up or face down.
        /// </summary>
        public void Flip()
        {
            // Each call toggles the card and raises Flipped once.
            IsFaceUp = !IsFaceUp;
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return string.Format(IsFaceUp ? "[{0}]" : "[{0} hidden]", Face);
        }

        public override int GetHashCode()
        {
            // Treat face info (suit and rank) such that two different cards with the same face but different back
            // designs have different hash codes.
            return (BackDesign * CardFace.CardsPerStandardDeck) + Face.GetHashCode();
        }

        public static implicit operator CardFace(Card card)
        {
            // The card must not be null, because reading Face on null throws.
            return card.Face;
        }

        private void RaiseFlipped()
        {
            var handler = Flipped;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
