namespace CardPlay.Client {
    /// <summary>
    /// The main window's view model, the root that the bootstrapper shows.
    /// </summary>
    public interface IShell {
    }
}
