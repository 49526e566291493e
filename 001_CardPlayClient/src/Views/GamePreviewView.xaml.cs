/*
 * Code-behind for the game preview view; it only loads its XAML.
 */
namespace CardPlay.Client.Views {
    public partial class GamePreviewView {
        public GamePreviewView() {
            InitializeComponent();
        }
    }
}
