using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel
{
    /// <summary>
    /// Manages collections of cards organized into a vertical pile.
    /// </summary>
    /// <remarks>
    /// The cards are organized as an ordered collection where the top card in the pile corresponds to the last
    /// element in the list.
    /// </remarks>
    public class CardPile : IEnumerable<Card>
    {
        /// <summary>
        /// Raised by Reverse, InsertCards, RemoveCards and RemoveAll. Sort and FlipAllCards change
        /// the pile without raising it, and flips are reported only through each card's own Flipped
        /// event.
        /// </summary>
        public event EventHandler<NotifyCardPileChangedEventArgs> CollectionChanged;

        /// <summary>
        /// Index 0 is the bottom card and the last element is the top. Entries may be null markers
        /// until Compact removes them.
        /// </summary>
        private readonly List<Card> _components = new List<Card>();

        /// <param name="name">
        /// The name of this card pile; if <c>null</c> or empty, the default empty string value is used.
        /// </param>
        public CardPile(string name = null)
        {
            // A null name and an empty name both become String.Empty, so every pile built without
            // a name shares the same name.
            Name = String.IsNullOrEmpty(name) ? String.Empty : name;
        }

        /// <summary>
        /// This is used only by SubPile. The new pile is unnamed and holds the same Card objects as
        /// the source, so flipping a card in one pile shows in the other.
        /// </summary>
        private CardPile(IEnumerable<Card> cards)
            : this(String.Empty)
        {
            _components.AddRange(cards);
        }

        /// <summary>
        /// Gets the name of the pile, using the default empty string if no name was specified on construction.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets a value indicating whether there are no cards in the pile.
        /// </summary>
        public bool IsEmpty
        {
            get { return Count == 0; }
        }

        public bool IsInSequence(CardFaceSequenceSpecification specification)
        {
            // Fewer than two cards always gives false. Otherwise every adjacent pair is tested
            // from bottom to top: with 3 cards, (0,1) and then (1,2).
            return Count >= 2 && Enumerable.Range(0, Count - 1).All(n => specification.IsSatisfiedBy(CardAt(n), CardAt(n + 1)));
        }

        /// <summary>
        /// Gets or sets the stack limit for the pile.
        /// </summary>
        public int StackLimit { get; set; }

        /// <summary>
        /// Gets the number of cards in the pile.
        /// </summary>
        public int Count
        {
            get { return _components.Count; }
        }

        /// <summary>
        /// Gets the location for the top card of the pile.
        /// </summary>
        public PartLocation Top
        {
            // An empty pile has no TopIndex, so the location of the whole pile is returned
            // instead.
            get { return IsEmpty ? Location : new PartLocation(Name, TopIndex); }
        }

        /// <summary>
        /// Gets the location for the bottom card of the pile.
        /// </summary>
        public PartLocation Bottom
        {
            get { return IsEmpty ? Location : new PartLocation(Name, BottomIndex); }
        }

        /// <summary>
        /// Gets the location of the entire pile, which can be used for example to move the entire pile.
        /// </summary>
        public PartLocation Location
        {
            get { return new PartLocation(Name); }
        }
 
        /// <summary>
        /// Gets the zero-based index of the top card in the pile.
        /// </summary>
        /// <precondition>The pile is not empty.</precondition>
        /// <value>
        /// The index corresponding to the top card in the pile.
        /// </value>
        public int TopIndex
        {
            get
            {
                Guard.Against<InvalidOperationException>(IsEmpty, "TopIndex called for empty pile.");

                return Count - 1;
            }
        }

        /// <summary>
        /// Gets the zero-based index of the bottom card in the pile.
        /// </summary>
        /// <precondition>The pile is not empty.</precondition>
        /// <value>
        /// The index corresponding to the bottom card in the pile.
        /// </value>
        public int BottomIndex
        {
            get
            {
                Guard.Against<InvalidOperationException>(IsEmpty, "BottomIndex called for empty pile.");

                return 0;
            }
        }

        /// <summary>
        /// Gets the card at the top of the pile.
        /// </summary>
        /// <value>
        /// The card corresponding to <see cref="TopIndex"/> if the pile is not empty, or <c>null</c>.
        /// </value>
        public Card TopCardOrNull
        {
            get
            {
                // The emptiness test comes first because TopIndex requires a non-empty pile.
                return IsEmpty ? null : CardAt(TopIndex);
            }
        }

        /// <summary>
        /// This fails the TopIndex precondition on an empty pile. Use TopCardOrNull when the pile
        /// may be empty.
        /// </summary>
        public Card TopCard
        {
            get { return CardAt(TopIndex); }
        }

        public Card BottomCard
        {
            get { return CardAt(BottomIndex); }
        }

        /// <summary>
        /// Gets the zero-based index of the specified card within the pile.
        /// </summary>
        public int IndexOf(Card card)
        {
            // Returns -1 when the card is not in the pile.
            return _components.IndexOf(card);
        }

        /// <summary>
        /// Gets the location for the specified card in the pile, using the default empty string if no name was
        /// specified on construction.
        /// </summary>
        public PartLocation LocationOf(Card card)
        {
            // A card that is not in the pile gives a location with index -1.
            return new PartLocation(Name, IndexOf(card));
        }

        /// <summary>
        /// Gets the card at the specified zero-based (bottom to top) position within the pile.
        /// </summary>
        /// <precondition>
        /// position &gt;= 0 and position &lt; <see cref="Count"/>.
        /// </precondition>
        /// <returns>
        /// The card at the specified position in the pile.
        /// </returns>
        public Card CardAt(int position)
        {
            Guard.Against<ArgumentOutOfRangeException>(!(position >= 0 && position < Count), "position");

            return _components[position];
        }

        public bool Contains(Rank rank)
        {
            return _components.Any(card => card != null && card.Rank == rank);
        }

        public bool Contains(CardFace face)
        {
            Guard.Against<ArgumentNullException>(face == null, "face");

            return _components.Any(card => card != null && card.Face == face);
        }

        public CardPile TopPile(int start)
        {
            // Returns the cards from start up to and including the top card.
            return SubPile(start, Count);
        }

        public CardPile SubPile(int start, int end)
        {
            Guard.Against<ArgumentOutOfRangeException>(start > Count, "start");

            // The end is clamped to Count, so the number taken is min(end, Count) - start. With
            // Count 5, SubPile(2, 10) takes 3 cards, at positions 2, 3 and 4.
            return new CardPile(this.Skip(start).Take(Math.Min(end, Count) - start));
        }

        /// <summary>
        /// Reverses the order of the cards in the pile.
        /// </summary>
        /// <remarks>
        /// Note that the cards in the pile are not flipped if they are turned face-down, and facing cards are not turned
        /// face-down automatically.
        /// </remarks>
        public void Reverse()
        {
            if (IsEmpty)
                return;

            // Snapshot the order first, because List.Reverse works in place and the event needs
            // both the old order and the new one.
            var oldComponents = this.ToList();
            _components.Reverse();
            RaiseCollectionChanged(NotifyCardPileChangedEventArgs.ForReplace(oldComponents, _components));
        }

        /// <summary>
        /// Flips all of the cards in the pile.
        /// </summary>
        public void FlipAllCards()
        {
            _components.ForEach(card => card.Flip());
        }

        /// <summary>
        /// Reverses the order of the cards in the pile and flips each of them.
        /// </summary>
        public void Invert()
        {
            // Reverse raises its event before any card is flipped, so handlers see the reversed
            // cards still in their old orientation.
            Reverse();
            FlipAllCards();
        }

        /// <summary>
        /// Removes null card markers from the pile.
        /// </summary>
        /// <returns>
        /// If no compaction is performed, because the pile is empty or has no null entries, then this method returns
        /// <c>false</c>; otherwise, it returns <c>true</c>.
        /// </returns>
        public bool Compact()
        {
            if (IsEmpty || !_components.Any(card => card == null))
                return false;

            // Indexes are removed from highest to lowest so each removal leaves the remaining
            // lower indexes valid. With nulls at 1 and 3, index 3 goes first and then 1. Each
            // removal raises its own Remove event.
            var cardIndexesToRemove = Enumerable.Range(0, Count).Where(i => _components[i] == null).Reverse().ToList();
            foreach (var cardIndex in cardIndexesToRemove)
                RemoveCardAt(cardIndex);

            return true;
        }

        public void Sort(Comparison<Card> comparison)
        {
            _components.Sort(comparison);
        }

        /// <summary>
        /// Adds the specified card to the top of the current pile.
        /// </summary>
        /// <param name="card">
        /// The card to add at the top of the pile; if <c>null</c> a marker that indicates a null card is added.
        /// </param>
        public void AddCardToTop(Card card)
        {
            InsertCard(Count, card);
        }

        /// <summary>
        /// Adds the cards to the top of the current pile.
        /// </summary>
        /// <param name="cards">
        /// The cards to add to the top of the pile.
        /// </param>
        /// <precondition>
        /// The cards parameter is not null.
        /// </precondition>
        public void AddCardsToTop(IEnumerable<Card> cards)
        {
            InsertCards(Count, cards);
        }

        /// <summary>
        /// Inserts the specified card at the specified index within the pile.
        /// </summary>
        /// <param name="index">
        /// The index of the card in the sequence.
        /// </param>
        /// <param name="card">
        /// The card to insert at the specified position; if <c>null</c> a marker that indicates a null card is added.
        /// </param>
        public void InsertCard(int index, Card card)
        {
            InsertCards(index, new[] { card });
        }

        /// <summary>
        /// Inserts the specified sequence of cards at the specified index within the pile.
        /// </summary>
        /// <param name="index">
        /// The index of the card in the sequence.
        /// </param>
        /// <param name="cards">
        /// The cards to insert at the specified position.
        /// </param>
        /// <precondition>
        /// The cards parameter is not null.
        /// </precondition>
        public void InsertCards(int index, IEnumerable<Card> cards)
        {
            // An index past the top appends the cards. The cards sequence is enumerated twice,
            // once here and once by ToList, so it must yield the same cards both times.
            index = Math.Min(index, Count);
            _components.InsertRange(index, cards);
            RaiseCollectionChanged(NotifyCardPileChangedEventArgs.ForAdd(cards.ToList(), index));
        }

        /// <summary>
        /// Removes the uppermost card from the pile.
        /// </summary>
        public void RemoveTopCard()
        {
            // Fails the TopIndex precondition on an empty pile.
            RemoveCardAt(TopIndex);
        }

        /// <summary>
        /// Removes the specified card from the pile.
        /// </summary>
        public void RemoveCard(Card card)
        {
            Guard.Against<ArgumentNullException>(card == null, "card");

            // A card that is not found gives index -1, which fails the RemoveCards index
            // precondition.
            RemoveCardAt(_components.IndexOf(card));
        }

        /// <summary>
        /// Removes the card at the specified index.
        /// </summary>
        /// <param name="index">
        /// The index of the card to remove.
        /// </param>
        public void RemoveCardAt(int index)
        {
            RemoveCards(index, 1);
        }

        /// <summary>
        /// Removes the specified number cards starting at the specified index.
        /// </summary>
        /// <param name="index">
        /// The index of the first card to remove.
        /// </param>
        /// <param name="count">
        /// The number of cards to remove.
        /// </param>
        /// <precondition>
        /// The index parameter is non-negative and less than <see cref="Count"/>, and
        /// index + count is less than or equal to <see cref="Count"/>.
        /// </precondition>
        public void RemoveCards(int index, int count)
        {
            Guard.Against<ArgumentOutOfRangeException>(!(index >= 0 && index < Count), "index");
            Guard.Against<ArgumentException>(!(index + count <= Count), "count");

            // Copy the cards before RemoveRange so the event can carry the cards that were
            // removed.
            var oldCards = _components.Skip(index).Take(count).ToList();
            _components.RemoveRange(index, count);
            RaiseCollectionChanged(NotifyCardPileChangedEventArgs.ForRemove(oldCards, index));
        }

        /// <summary>
        /// Removes all of the cards in the pile.
        /// </summary>
        public void RemoveAll()
        {
            _components.Clear();
            // Raised even when the pile was already empty. A Reset carries no card lists.
            RaiseCollectionChanged(NotifyCardPileChangedEventArgs.ForReset());
        }

        /// <summary>
        /// Gets an enumerator that iterates over the cards in the pile.
        /// </summary>
        public IEnumerator<Card> GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator<Card>>() != null);

            return _components.GetEnumerator();
        }

        /// <summary>
        /// Gets an enumerator that iterates over the cards in the pile.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);

            return _components.GetEnumerator();
        }

        private void RaiseCollectionChanged(NotifyCardPileChangedEventArgs args)
        {
            // Copy the delegate so that a handler unsubscribing between the null check and the
            // call cannot make the call fail.
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, args);
        }
    }
}
