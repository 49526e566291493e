using System.Collections.Specialized;

namespace CardPlay.Model.GameModel
{
    /// <summary>
    /// Interface for objects that want to receive notifications about game events.
    /// Keep it minimal and targeted to the specific events we want to monitor.
    /// </summary>
    public interface IGameEventSink
    {
        /// <summary>
        /// Called when a card pile changes (cards added/removed/moved).
        /// </summary>
        /// <param name="pile">The pile that changed</param>
        /// <param name="args">Details of the change</param>
        void OnPileChanged(CardPile pile, NotifyCollectionChangedEventArgs args);
    }
}
