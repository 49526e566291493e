/*
 * Starts the WPF application and, before base startup runs, makes every FrameworkElement default
 * its Language to the current culture, so bindings format values in the user's locale.
 */
using System.Windows.Markup;
using System.Globalization;
using System.Windows;

namespace CardPlay.Client {

    public partial class App : Application {
        public App() {
            InitializeComponent();
        }

        protected override void OnStartup(StartupEventArgs e) {
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            base.OnStartup(e);
        }
    }
}
