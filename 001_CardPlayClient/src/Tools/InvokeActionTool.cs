/*
 * Mouse tool that turns left clicks on the playing canvas into game actions through handler
 * methods assigned to State. In Inactive a single click hit-tests the canvas, and if an action
 * runs there the tool captures the input element and moves to Tracking. A double click runs the
 * automatic action instead. Tracking clears IsActivated when the button is released, and
 * OnDeactivated releases capture and returns to Inactive.
 */
namespace CardPlay.Client.Tools
{
    using System.Windows.Input;
    using CardPlay.Client.ViewModels;

    public class InvokeActionTool : Tool
    {
        public InvokeActionTool(IToolSite site)
            : base(site)
        {
            State = Inactive;
        }

        protected override void OnDeactivated()
        {
            CaptureElement  = null;
            State           = Inactive;
        }

        // *****       Private Members         *****

        private IPlayingContext PlayingContext
        {
            get { return (IPlayingContext)Site.GetService(typeof(IPlayingContext)); }
        }

        private void Inactive(InputEvent inputEvent)
        {
            if (inputEvent.Name != InputEvent.MouseLeftButtonDown)
                return;

            var eventArgs = (MouseButtonEventArgs)inputEvent.Args;
            var inputPoint = eventArgs.GetPosition(inputEvent.InputElement);
            // Mouse coordinates are truncated to whole pixels for the hit test, and a click that
            // hits no part is ignored.
            var location = PlayingContext.Canvas.HitTest((int) inputPoint.X, (int) inputPoint.Y);

            if (location.IsUndefined)
                return;

            // WPF delivers the first press of a double click with ClickCount 1, so case 1 runs
            // before case 2 does; higher counts do nothing.
            switch (eventArgs.ClickCount)
            {
                case 1:
                    // Capture and tracking start only when the game reports that an action
                    // actually ran.
                    if (!PlayingContext.InvokeActionAt(location))
                        return;

                    CaptureElement = inputEvent.InputElement;
                    IsActivated = true;
                    State = Tracking;
                    break;

                case 2:
                    PlayingContext.InvokeAutoActionAt(location);
                    break;
            }
        }

        private void Tracking(InputEvent inputEvent)
        {
            if (inputEvent.Name != InputEvent.MouseLeftButtonUp)
                return;

            IsActivated = false;
        }
    }
}
