/*
 * Declares two search modes for client controls: Instant and Delayed.
 */
using System.Windows;
using System.Windows.Controls;
namespace CardPlay.Client.Controls {
    public enum SearchMode { Instant, Delayed }
}
