/*
 * Contract for an interaction tool, which takes input events through Process, one event per call,
 * and acts on them.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using CardPlay.Client.Model;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Primitives;
using Point = CardPlay.Model.Primitives.Point;
using Size = CardPlay.Model.Primitives.Size;
namespace CardPlay.Client.Tools {
    public interface ITool {
        void Process(InputEvent inputEvent);
    }
}
