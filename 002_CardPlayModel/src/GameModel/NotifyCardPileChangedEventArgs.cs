/*
 * Event data describing one change to a card pile, modeled on the standard collection-change
 * actions. It can only be built through the factory methods, and each sets the action plus just
 * the fields that action uses. Fields a factory leaves unset keep their defaults: null collections
 * and starting index 0.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel {
    public sealed class NotifyCardPileChangedEventArgs : EventArgs {
        /// <summary>
        /// The private constructor keeps callers on the factories, so the Action value always
        /// matches the fields that are filled.
        /// </summary>
        private NotifyCardPileChangedEventArgs(NotifyCollectionChangedAction action) {
            Action = action;
        }

        public NotifyCollectionChangedAction Action { get; private set; }
        public int OldStartingIndex { get; private set; }
        public ICollection<Card> OldItems { get; private set; }

        public int NewStartingIndex { get; private set; }
        public ICollection<Card> NewItems { get; private set; }

        /// <summary>
        /// A reset carries no items or indices, so listeners treat the whole pile as changed.
        /// </summary>
        public static NotifyCardPileChangedEventArgs ForReset() {
            return new NotifyCardPileChangedEventArgs(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// NewStartingIndex is the pile position where the first added card now sits; the
        /// collection is stored as given.
        /// </summary>
        public static NotifyCardPileChangedEventArgs ForAdd(ICollection<Card> cards, int index) {
            var args = new NotifyCardPileChangedEventArgs(NotifyCollectionChangedAction.Add);
            args.NewStartingIndex = index;
            args.NewItems = cards;
            return args;
        }

        /// <summary>
        /// OldStartingIndex is the position the first removed card held before removal.
        /// </summary>
        public static NotifyCardPileChangedEventArgs ForRemove(ICollection<Card> cards, int index) {
            var args = new NotifyCardPileChangedEventArgs(NotifyCollectionChangedAction.Remove);
            args.OldStartingIndex = index;
            args.OldItems = cards;
            return args;
        }

        /// <summary>
        /// A replace records both card sets but no position, so both starting indices stay at 0.
        /// </summary>
        public static NotifyCardPileChangedEventArgs ForReplace(ICollection<Card> oldItems, ICollection<Card> newItems) {
            var args = new NotifyCardPileChangedEventArgs(NotifyCollectionChangedAction.Replace);
            args.OldItems = oldItems;
            args.NewItems = newItems;
            return args;
        }
    }
}
