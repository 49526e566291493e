/*
 * Drawing-surface contract that supplies layout metrics, viewport and content sizes, tightest
 * bounds, hit testing, and images for cards and empty-pile cues.
 */
using System.Windows;
using Caliburn.Micro;
using CardPlay.Client.Tools;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Primitives;
using Point = CardPlay.Model.Primitives.Point;
using Size = CardPlay.Model.Primitives.Size;
namespace CardPlay.Client.ViewModels {
    public interface ICanvas {
        LayoutMetrics Metrics { get; }
        Size ViewportSize { get; set; }
        Size Size { get; set; }
        Rectangle TightestBounds { get; }
        /// <summary>
        /// Maps integer canvas coordinates to the layout part found at that point.
        /// </summary>
        PartLocation HitTest(int x, int y);
        /// <summary>
        /// Returns object, so the concrete image type is left to each implementation.
        /// </summary>
        object ImageForCard(Card card);
        object ImageForEmptyCue(EmptyPileCue emptyCue);
    }
}
