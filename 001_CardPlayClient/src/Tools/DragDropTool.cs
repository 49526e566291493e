/*
 * Runs a left-button drag as a state machine of three handlers assigned to State. Inactive waits
 * for a press, DetectingDragStart waits for the pointer to leave the system drag threshold, and
 * Dragging forwards movement deltas until release. A press hit-tests the canvas of the
 * IPlayingContext found through the tool site and asks the subclass for a draggable for the part
 * it hits. Cancelling or completing sets IsActivated false, which runs OnDeactivated to dispose
 * the draggable, release capture and go back to Inactive.
 */
namespace CardPlay.Client.Tools
{
   using System;
   using System.Runtime.InteropServices;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;
   using CardPlay.Client.ViewModels;
   using CardPlay.Model.GameModel;

   public abstract class DragDropTool : Tool
   {
      /// <summary>
      /// These are Win32 system metric indexes for the width and height of the rectangle the
      /// pointer must leave before a drag starts.
      /// </summary>
      private enum SystemMetric
      {
         SM_CXDRAG = 68,
         SM_CYDRAG = 69,
      };

      [DllImport("user32.dll")]
      private static extern int GetSystemMetrics(SystemMetric smIndex);

      private Point _dragPosition;
      private Rect _dragDetect;
      private IDraggable _dragItem;

      protected DragDropTool(IToolSite host)
         : base(host)
      {
         this.State = this.Inactive;
      }

      private IPlayingContext PlayingContext
      {
         // The context is looked up through the site on every access and is not cached.
         get { return (IPlayingContext)this.Site.GetService(typeof(IPlayingContext)); }
      }

      #region ITool Implementation

      void Inactive(InputEvent inputEvent)
      {
         // While idle, every event except a left press is ignored.
         if (inputEvent.Name != InputEvent.MouseLeftButtonDown)
         {
            return;
         }

         // Capture is taken before the hit test and released again when the press misses every
         // part.
         this.CaptureElement = inputEvent.InputElement;

         var dragSize = DragSize;
         this._dragPosition = ((MouseEventArgs)inputEvent.Args).GetPosition(inputEvent.InputElement);
         // The detect rectangle spans the drag size on either side of the press point. With a drag
         // size of 4x4 and a press at (100,100), it covers (96,96) to (104,104).
         this._dragDetect = new Rect(this._dragPosition.X - dragSize.Width, this._dragPosition.Y - dragSize.Height, dragSize.Width * 2, dragSize.Height * 2);
         var mouseEvent = (MouseButtonEventArgs)inputEvent.Args;
         var position = mouseEvent.GetPosition(this.CaptureElement);

         // Coordinates are truncated to whole pixels for the hit test, so a press at (10.8, 4.2)
         // tests (10, 4).
         var location = this.PlayingContext.Canvas.HitTest((int)position.X, (int)position.Y);
         if (location.IsUndefined)
         {
            this.CaptureElement = null;
            return;
         }

         // A null draggable is allowed; DetectingDragStart then ignores moves, and Dragging
         // cancels.
         this._dragItem = this.CreateDragObject(location);

         // This makes the tool the site's ActiveTool and runs OnActivated.
         this.IsActivated = true;

         this.State = this.DetectingDragStart;
      }

      private void DetectingDragStart(InputEvent inputEvent)
      {
         // A release before the threshold is crossed cancels, so a plain click drops nothing.
         if (inputEvent.Name == InputEvent.MouseLeftButtonUp || this.IsCancelledBy(inputEvent))
         {
            this.OnCancelDrag();
            return;
         }

         if (this._dragItem != null && inputEvent.Name == InputEvent.MouseMove)
         {
            var position = ((MouseEventArgs)inputEvent.Args).GetPosition(inputEvent.InputElement);
            // The first move outside the rectangle sends the delta from the press point, so motion
            // inside the threshold is not lost.
            if (!this._dragDetect.Contains(position))
            {
               this.OnMouseMoved(position);
               this.State = this.Dragging;
            }
         }
      }

      private void Dragging(InputEvent inputEvent)
      {
         if (this._dragItem == null || this.IsCancelledBy(inputEvent))
         {
            this.OnCancelDrag();
            return;
         }

         // Events other than move and release, such as KeyUp, fall through and are ignored.
         switch (inputEvent.Name)
         {
            case InputEvent.MouseMove:
               this.OnMouseMoved(((MouseEventArgs)inputEvent.Args).GetPosition(inputEvent.InputElement));
               return;

            case InputEvent.MouseLeftButtonUp:
               this.OnCompleteDrag();
               return;
         }
      }

      #endregion

      #region Tool Overrides

      protected override void OnDeactivated()
      {
         if (this._dragItem != null)
         {
            // The draggable is disposed and cleared before capture is released, so later events in
            // this state cannot reach it.
            this._dragItem.Dispose();
            this._dragItem = null;
         }

         this.CaptureElement = null;
         // Going back to Inactive makes the next press start a fresh drag.
         State = Inactive;

         base.OnDeactivated();
      }

      #endregion

      #region Mouse events

      private void OnCancelDrag()
      {
         // All cleanup happens in OnDeactivated, which the IsActivated setter runs.
         this.IsActivated = false;
      }

      private void OnCompleteDrag()
      {
         if (this._dragItem != null)
         {
            this._dragItem.OnDrop();
         }
         this.IsActivated = false;
      }

      private void OnMouseMoved(Point position)
      {
         // The delta is measured from the last position, with fractions truncated: from (100,100)
         // to (110.6,97) sends a Size of (10,-3).
         this._dragItem.OnDrag(new CardPlay.Model.Primitives.Size((int)(position.X - this._dragPosition.X), (int)(position.Y - this._dragPosition.Y)));
         // Storing the position makes each delta relative to the previous move, not to the press.
         this._dragPosition = position;
      }

      #endregion

      protected abstract IDraggable CreateDragObject(PartLocation location);

      private static Size DragSize
      {
         // The metrics are queried afresh on each press.
         get { return new Size(GetSystemMetrics(SystemMetric.SM_CXDRAG), GetSystemMetrics(SystemMetric.SM_CYDRAG)); }
      }
   }
}
