// Stand-in for the platform part of Caliburn.Micro, which no package registry serves: only the
// members that CardPlay calls, written from those calls.
namespace Caliburn.Micro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Threading;

    /// <summary>
    /// Runs Caliburn.Micro's UI work on the WPF dispatcher and closes a screen's windows when it
    /// closes, with its dialog result.
    /// </summary>
    public class XamlPlatformProvider : IPlatformProvider
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        public bool InDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }

        public bool PropertyChangeNotificationsOnUIThread
        {
            get { return true; }
        }

        public void BeginOnUIThread(System.Action action)
        {
            _dispatcher.BeginInvoke(action);
        }

        public Task OnUIThreadAsync(Func<Task> action)
        {
            return _dispatcher.InvokeAsync(action).Task.Unwrap();
        }

        public void OnUIThread(System.Action action)
        {
            if (_dispatcher.CheckAccess())
                action();
            else
                _dispatcher.Invoke(action);
        }

        /// <summary>
        /// The view is returned as given; Caliburn.Micro's own provider unwraps a generated view,
        /// returning the content of a ContentControl marked as generated.
        /// </summary>
        public object GetFirstNonGeneratedView(object view)
        {
            return view;
        }

        public void ExecuteOnFirstLoad(object view, Action<object> handler)
        {
            var element = view as FrameworkElement;
            if (element == null || element.IsLoaded)
            {
                handler(view);
                return;
            }
            RoutedEventHandler loaded = null;
            loaded = (sender, e) => { element.Loaded -= loaded; handler(view); };
            element.Loaded += loaded;
        }

        public void ExecuteOnLayoutUpdated(object view, Action<object> handler)
        {
            var element = view as FrameworkElement;
            if (element == null)
                return;
            EventHandler updated = null;
            updated = (sender, e) => { element.LayoutUpdated -= updated; handler(view); };
            element.LayoutUpdated += updated;
        }

        /// <summary>
        /// Only Window views are closed here; the library's provider also closes other views that
        /// have a Close method or an IsOpen property.
        /// </summary>
        public Func<CancellationToken, Task> GetViewCloseAction(object viewAware, ICollection<object> views, bool? dialogResult)
        {
            return cancellationToken =>
            {
                foreach (var window in views.OfType<Window>().ToList())
                {
                    if (dialogResult.HasValue && ComponentDispatcher.IsThreadModal)
                        window.DialogResult = dialogResult;
                    else
                        window.Close();
                }
                return Task.FromResult(true);
            };
        }
    }
}
