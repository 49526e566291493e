using System;

namespace CardPlay.Client.Tasks {
    /// <summary>
    /// The answer a dialog completed with: true or false, or null when it was closed unanswered.
    /// </summary>
    public class DialogResultCompletionEventArgs : EventArgs {
        public bool? DialogResult { get; set; }
    }
}
