using System.Windows.Input;

namespace CardPlay.Client.ViewModels {
    /// <summary>
    /// One option of a dialog: what it does, a note on what it costs, and the command that does it.
    /// </summary>
    public class CommandViewModel {
        public string Instruction { get; set; }
        public string Description { get; set; }
        public ICommand Action { get; set; }
    }
}
