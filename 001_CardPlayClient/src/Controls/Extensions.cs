/*
 * Helpers for WPF views. A filtered depth-first walk over the visual tree drives searches for the
 * first and the deepest focusable descendant. Wrappers turn UIElement mouse, keyboard, drag and
 * focus events into Rx observables. The focus searches stop at nested focus scopes, so they only
 * look inside the element's own scope.
 */
namespace CardPlay.Client.Controls
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Reactive;
  using System.Reactive.Concurrency;
  using System.Reactive.Linq;
  using System.Reactive.Subjects;
  using System.Windows;
  using System.Windows.Input;
  using System.Windows.Media;

  public static class Extensions
  {
    /// <summary>
    /// Yields descendants of start in depth-first pre-order, without start itself. A child is
    /// yielded and descended into only if it is a T and passes eval, so a failing child hides its
    /// whole subtree. A null eval yields nothing.
    /// </summary>
    public static IEnumerable<T> EnumerateVisualTree<T>(this T start, Predicate<T> eval)
      where T : DependencyObject
    {
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(start); i++)
      {
        T child = VisualTreeHelper.GetChild(start, i) as T;

        if (child != null && eval != null && eval(child))
        {
          yield return child;

          foreach (T grandChild in EnumerateVisualTree(child, eval))
          {
            yield return grandChild;
          }
        }
      }
    }

    /// <summary>
    /// Repeatedly takes the first focusable child of the element last found and returns the deepest
    /// one. For A containing focusable B, which contains focusable C, the result is C. Returns null
    /// when firstElement has no focusable descendant.
    /// </summary>
    public static IInputElement GetLeafFocusableChild(this IInputElement firstElement)
    {
      IInputElement elem = GetFirstFocusableChild(firstElement);

      for (IInputElement child = elem; child != null; child = GetFirstFocusableChild(child))
      {
        elem = child;
      }

      return elem;
    }

    public static IInputElement GetFirstFocusableChild(this IInputElement firstElement)
    {
      DependencyObject firstDO = firstElement as DependencyObject;

      if (firstDO != null)
      {
        // The walk does not enter a child that is a focus scope, but it does pass through
        // non-focusable containers. The result is the first element in visual order that is
        // focusable, enabled and, if it is a FrameworkElement, visible.
        return (from ie in firstDO.EnumerateVisualTree(c => !FocusManager.GetIsFocusScope(c)).OfType<IInputElement>()
                where ie.Focusable && ie.IsEnabled && !(ie is FrameworkElement && !((FrameworkElement)ie).IsVisible)
                select ie).FirstOrDefault();
      }

      // An input element that is not a DependencyObject has no visual children to search.
      return null;
    }

    /// <summary>
    /// Each wrapper below finds its event by name through reflection. Every subscription attaches
    /// its own handler to uiElement, and disposing the subscription detaches it.
    /// </summary>
    public static IObservable<EventPattern<MouseEventArgs>> GetLostMouseCapture(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseEventArgs>(uiElement, "LostMouseCapture");
    }

    public static IObservable<EventPattern<MouseEventArgs>> GetMouseEnter(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseEventArgs>(uiElement, "MouseEnter");
    }

    public static IObservable<EventPattern<MouseEventArgs>> GetMouseLeave(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseEventArgs>(uiElement, "MouseLeave");
    }

    public static IObservable<EventPattern<MouseEventArgs>> GetMouseMove(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseEventArgs>(uiElement, "MouseMove");
    }

    public static IObservable<EventPattern<MouseWheelEventArgs>> GetMouseWheel(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseWheelEventArgs>(uiElement, "MouseWheel");
    }

    public static IObservable<EventPattern<MouseButtonEventArgs>> GetMouseLeftButtonDown(this UIElement uiElement)
    {
      // A routed event that a descendant marks as handled does not reach handlers attached this
      // way.
      return Observable.FromEventPattern<MouseButtonEventArgs>(uiElement, "MouseLeftButtonDown");
    }

    public static IObservable<EventPattern<MouseButtonEventArgs>> GetMouseLeftButtonUp(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseButtonEventArgs>(uiElement, "MouseLeftButtonUp");
    }

    public static IObservable<EventPattern<MouseButtonEventArgs>> GetMouseRightButtonDown(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseButtonEventArgs>(uiElement, "MouseRightButtonDown");
    }

    public static IObservable<EventPattern<MouseButtonEventArgs>> GetMouseRightButtonUp(this UIElement uiElement)
    {
      return Observable.FromEventPattern<MouseButtonEventArgs>(uiElement, "MouseRightButtonUp");
    }

    public static IObservable<EventPattern<KeyEventArgs>> GetKeyUp(this UIElement uiElement)
    {
      return Observable.FromEventPattern<KeyEventArgs>(uiElement, "KeyUp");
    }

    public static IObservable<EventPattern<KeyEventArgs>> GetKeyDown(this UIElement uiElement)
    {
      return Observable.FromEventPattern<KeyEventArgs>(uiElement, "KeyDown");
    }

    public static IObservable<EventPattern<DragEventArgs>> GetDragEnter(this UIElement uiElement)
    {
      return Observable.FromEventPattern<DragEventArgs>(uiElement, "DragEnter");
    }

    public static IObservable<EventPattern<DragEventArgs>> GetDragLeave(this UIElement uiElement)
    {
      return Observable.FromEventPattern<DragEventArgs>(uiElement, "DragLeave");
    }

    public static IObservable<EventPattern<DragEventArgs>> GetDragOver(this UIElement uiElement)
    {
      return Observable.FromEventPattern<DragEventArgs>(uiElement, "DragOver");
    }

    public static IObservable<EventPattern<DragEventArgs>> GetDrop(this UIElement uiElement)
    {
      return Observable.FromEventPattern<DragEventArgs>(uiElement, "Drop");
    }

    public static IObservable<EventPattern<RoutedEventArgs>> GetGotFocus(this UIElement uiElement)
    {
      // Because GotFocus is routed, it also fires when a descendant gains focus. The sender is
      // uiElement, and the actual source is in EventArgs.
      return Observable.FromEventPattern<RoutedEventArgs>(uiElement, "GotFocus");
    }

    public static IObservable<EventPattern<RoutedEventArgs>> GetLostFocus(this UIElement uiElement)
    {
      return Observable.FromEventPattern<RoutedEventArgs>(uiElement, "LostFocus");
    }
  }
}
