// Stand-in for the platform part of Caliburn.Micro, which no package registry serves: only the
// members that CardPlay calls, written from those calls.
namespace Caliburn.Micro
{
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;

    public interface IWindowManager
    {
        /// <summary>Shows the model's view as a modal window; the result is the window's DialogResult.</summary>
        Task<bool?> ShowDialogAsync(object rootModel);

        Task ShowWindowAsync(object rootModel);
    }

    /// <summary>
    /// Shows a view model in a window: its view, or a window around its view, titled by its
    /// DisplayName, activated when shown and deactivated and closed when the window closes.
    /// </summary>
    public class WindowManager : IWindowManager
    {
        public async Task<bool?> ShowDialogAsync(object rootModel)
        {
            var window = await CreateWindowAsync(rootModel);
            if (Application.Current.MainWindow != window && Application.Current.MainWindow.IsVisible)
                window.Owner = Application.Current.MainWindow;
            return window.ShowDialog();
        }

        public async Task ShowWindowAsync(object rootModel)
        {
            var window = await CreateWindowAsync(rootModel);
            window.Show();
        }

        private static async Task<Window> CreateWindowAsync(object rootModel)
        {
            var view = ViewLocator.LocateForModel(rootModel);
            var window = view as Window ?? new Window
            {
                Content = view,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = rootModel
            };

            if (rootModel is IHaveDisplayName && !BindingOperations.IsDataBound(window, Window.TitleProperty))
                window.SetBinding(Window.TitleProperty, "DisplayName");

            var viewAware = rootModel as IViewAware;
            if (viewAware != null)
                viewAware.AttachView(window, null);

            var activate = rootModel as IActivate;
            if (activate != null)
                await activate.ActivateAsync();

            var deactivate = rootModel as IDeactivate;
            if (deactivate != null)
                window.Closed += async (sender, e) => await deactivate.DeactivateAsync(true);

            return window;
        }
    }
}
