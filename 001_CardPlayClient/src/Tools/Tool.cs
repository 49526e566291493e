/*
 * A base class for input tools: Process hands each InputEvent to the current State handler, and
 * the handler can be swapped to move between states. IsActivated records the tool as its site's
 * ActiveTool and runs OnActivated or OnDeactivated only on a real change. CaptureElement releases
 * mouse capture on the old element before capturing and focusing the new one.
 */
namespace CardPlay.Client.Tools
{
   using System;
   using System.Diagnostics;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;

   public abstract class Tool : ITool
   {
      private UIElement _captureElement;

      protected Tool(IToolSite site)
      {
         this.Site = site;
      }

      void ITool.Process(InputEvent inputEvent)
      {
         // With no State set, events are dropped.
         if (this.State != null)
         {
            this.State(inputEvent);
         }
      }

      protected IToolSite Site { get; private set; }

      protected bool IsActivated
      {
         get { return this.Site.ActiveTool == this; }
         set
         {
            // Setting the current value again does nothing, so the hooks run only on a change.
            if (value == this.IsActivated)
            {
               return;
            }

            if (this.IsActivated)
            {
               // The site is cleared before OnDeactivated runs, so during that hook IsActivated
               // already reads false.
               this.Site.ActiveTool = null;
               this.OnDeactivated();
            }
            else
            {
               this.Site.ActiveTool = this;
               this.OnActivated();
            }
         }
      }

      protected UIElement CaptureElement
      {
         get { return this._captureElement; }
         set
         {
            // Assigning the element that already has capture does not capture it again.
            if (value == this.CaptureElement)
            {
               return;
            }

            if (this._captureElement != null)
            {
               this._captureElement.ReleaseMouseCapture();
            }

            this._captureElement = value;

            if (this._captureElement != null)
            {
               this._captureElement.CaptureMouse();
               var control = this._captureElement as Control;
               if (control != null)
               {
                  // Only a Control is focused, so only it can receive the key events that
                  // IsCancelledBy checks for Escape.
                  control.Focus();
               }
            }
         }
      }

      protected Action<InputEvent> State { get; set; }

      protected virtual void OnActivated() { }

      protected virtual void OnDeactivated() { }

      protected virtual bool IsCancelledBy(InputEvent inputEvent)
      {
         // Losing mouse capture or pressing Escape cancels; subclasses can override this to add
         // other cases.
         switch (inputEvent.Name)
         {
            case InputEvent.LostMouseCapture:
               return true;

            case InputEvent.KeyDown:
               return ((KeyEventArgs)inputEvent.Args).Key == Key.Escape;
         }
         return false;
      }
   }
}
