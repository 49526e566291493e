/*
 * Merges ten mouse and key event streams into one Rx stream of InputEvent and sends each event
 * through Route. Route first does its own work: it focuses on a left press, peeks on the right
 * button and marks the hot card on a move. After that it hands the event to the tools. The playing
 * context is the DataContext, which the tools reach through GetService. When there is no context,
 * all input is dropped.
 */
namespace CardPlay.Client.Views
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using CardPlay.Client.Controls;
    using CardPlay.Client.Tools;
    using CardPlay.Client.ViewModels;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Presentation;

    /// <summary>
    /// The table. It is the tools' site: its mouse and key events go, as InputEvents, to the active
    /// tool, or else to each tool in turn until one activates. The right button held on a card
    /// peeks at it, and the card under the pointer is hot.
    /// </summary>
    public partial class GameView : IToolSite
    {
        private readonly List<ITool> _tools;
        private IDisposable _peek;
        private IHaveHotState _hotCard;

        public GameView()
        {
            // Order matters: InvokeActionTool sees each unclaimed event first, and DragPileTool
            // sees it only if the first tool did not become active.
            _tools = new List<ITool> { new InvokeActionTool(this), new DragPileTool(this) };
            // Added before InitializeComponent so the markup can find the EmptyCueImage resource
            // while it loads.
            Resources.Add("EmptyCueImage", new EmptyCueImageConverter(this));
            InitializeComponent();

            var events = new[]
            {
                this.GetMouseMove().Select(e => Input(e, InputEvent.MouseMove)),
                this.GetMouseEnter().Select(e => Input(e, InputEvent.MouseEnter)),
                this.GetMouseLeave().Select(e => Input(e, InputEvent.MouseLeave)),
                this.GetMouseLeftButtonDown().Select(e => Input(e, InputEvent.MouseLeftButtonDown)),
                this.GetMouseLeftButtonUp().Select(e => Input(e, InputEvent.MouseLeftButtonUp)),
                this.GetMouseRightButtonDown().Select(e => Input(e, InputEvent.MouseRightButtonDown)),
                this.GetMouseRightButtonUp().Select(e => Input(e, InputEvent.MouseRightButtonUp)),
                this.GetKeyDown().Select(e => Input(e, InputEvent.KeyDown)),
                this.GetKeyUp().Select(e => Input(e, InputEvent.KeyUp)),
                this.GetLostMouseCapture().Select(e => Input(e, InputEvent.LostMouseCapture))
            };
            // Merge passes events on in the order they arrive, so a single Route call handles each
            // event.
            events.Merge().Subscribe(Route);

            SizeChanged += (sender, e) =>
            {
                // The casts drop fractional pixels before the size reaches the canvas.
                if (PlayingContext != null)
                    PlayingContext.Canvas.ViewportSize = new CardPlay.Model.Primitives.Size((int)ActualWidth, (int)ActualHeight);
            };
        }

        /// <summary>
        /// Route checks this after each tool's Process, so a tool that sets it during Process
        /// claims every later event until it is cleared.
        /// </summary>
        public ITool ActiveTool { get; set; }

        private IPlayingContext PlayingContext
        {
            // Null whenever DataContext is not an IPlayingContext.
            get { return DataContext as IPlayingContext; }
        }

        public object GetService(Type serviceType)
        {
            // The playing context is the only service offered; any other type gets null.
            return serviceType == typeof(IPlayingContext) ? PlayingContext : null;
        }

        private InputEvent Input<TArgs>(EventPattern<TArgs> pattern, string name) where TArgs : RoutedEventArgs
        {
            return new InputEvent(this, name, pattern.EventArgs);
        }

        private void Route(InputEvent inputEvent)
        {
            if (PlayingContext == null)
                return;

            // Focus on a left press lets the following KeyDown and KeyUp events reach this view.
            if (inputEvent.Name == InputEvent.MouseLeftButtonDown)
                Focus();
            // Peeking and hot marking run even while a tool is active.
            Peek(inputEvent);
            if (inputEvent.Name == InputEvent.MouseMove)
                MarkHotCard(inputEvent);

            if (ActiveTool != null)
            {
                // An active tool gets every event, including the one that may end it, and no other
                // tool sees it.
                ActiveTool.Process(inputEvent);
                return;
            }
            // For example, on a left press InvokeActionTool processes first; if it sets
            // ActiveTool, the loop stops and DragPileTool never sees that press.
            foreach (var tool in _tools)
            {
                tool.Process(inputEvent);
                if (ActiveTool != null)
                    break;
            }
        }

        private void Peek(InputEvent inputEvent)
        {
            // The null check means a second right press while a peek is open is ignored, and a
            // release disposes that peek, which ends it.
            if (inputEvent.Name == InputEvent.MouseRightButtonDown && _peek == null)
            {
                var location = LocationUnder(inputEvent);
                // A right press on an undefined location opens no peek, so the matching release
                // does nothing.
                if (!location.IsUndefined)
                    _peek = PlayingContext.CreatePeekObject(location);
            }
            else if (inputEvent.Name == InputEvent.MouseRightButtonUp && _peek != null)
            {
                _peek.Dispose();
                _peek = null;
            }
        }

        private void MarkHotCard(InputEvent inputEvent)
        {
            var location = LocationUnder(inputEvent);
            // Requires the canvas to be a GameCanvas, or the cast throws. Hidden cards are
            // skipped, and the first match in Cards order wins.
            var card = ((GameCanvas)PlayingContext.Canvas).Cards.FirstOrDefault(each => !each.Hidden && each.PartLocation == location);
            // When the card is unchanged, including null to null, nothing is toggled, so moving
            // within one card does no work.
            if (card == _hotCard)
                return;
            // The old card is cleared before the new one is marked, so only one card is hot at a
            // time.
            if (_hotCard != null)
                _hotCard.InHotState = false;
            _hotCard = card;
            if (_hotCard != null)
                _hotCard.InHotState = true;
        }

        private PartLocation LocationUnder(InputEvent inputEvent)
        {
            // Called only for mouse events: right press and move. The position is taken relative
            // to this view and truncated to whole pixels for HitTest.
            var position = ((MouseEventArgs)inputEvent.Args).GetPosition(this);
            return PlayingContext.Canvas.HitTest((int)position.X, (int)position.Y);
        }

        private class EmptyCueImageConverter : IValueConverter
        {
            private readonly GameView _view;

            public EmptyCueImageConverter(GameView view)
            {
                _view = view;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Only EmptyPileCue values with a context present get an image from the canvas;
                // anything else yields null, which shows nothing.
                return value is EmptyPileCue && _view.PlayingContext != null ? _view.PlayingContext.Canvas.ImageForEmptyCue((EmptyPileCue)value) : null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The binding is one-way only; converting back always throws.
                throw new NotSupportedException();
            }
        }
    }
}
