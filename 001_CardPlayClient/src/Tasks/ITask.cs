namespace CardPlay.Client.Tasks {
    /// <summary>
    /// A piece of work that a view model hands to the user interface, such as a dialog.
    /// </summary>
    public interface ITask {
    }
}
