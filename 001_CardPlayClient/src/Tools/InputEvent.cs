/*
 * Wraps a routed input event as a source, a name string and its arguments, so that tool states can
 * dispatch on Name by comparing it with the constants here.
 */
namespace CardPlay.Client.Tools
{
   using System.Diagnostics.Contracts;
   using System.Windows;

   public sealed class InputEvent
   {
      /// <summary>
      /// Tools compare names as plain strings, so a name passed to the constructor must match one
      /// of these exactly for any state to react to it.
      /// </summary>
      public const string MouseMove = "MouseMove";
      public const string MouseEnter = "MouseEnter";
      public const string MouseLeave = "MouseLeave";
      public const string MouseLeftButtonDown = "MouseLeftButtonDown";
      public const string MouseLeftButtonUp = "MouseLeftButtonUp";
      public const string MouseRightButtonDown = "MouseRightButtonDown";
      public const string MouseRightButtonUp = "MouseRightButtonUp";
      public const string KeyDown = "KeyDown";
      public const string KeyUp = "KeyUp";
      public const string LostMouseCapture = "LostMouseCapture";

      public InputEvent(object source, string name, RoutedEventArgs args)
      {
         this.Source = source;
         this.Name = name;
         this.Args = args;
      }

      public object Source { get; private set; }
      public string Name { get; private set; }
      public RoutedEventArgs Args { get; private set; }

      /// <summary>
      /// This is null when the source is not a UIElement; DragDropTool reads pointer positions
      /// relative to this element.
      /// </summary>
      public UIElement InputElement { get { return this.Source as UIElement; } }

      public override string ToString()
      {
         // string.Format always returns a string, so the postcondition holds even when Args is
         // null.
         Contract.Ensures(Contract.Result<string>() != null);

         return string.Format("{0} - {1}", this.Name, this.Args);
      }
   }
}
