namespace CardPlay.Client.ViewModels {
    /// <summary>
    /// Times a game's play: it runs while IsRunning is true and keeps what it has counted while
    /// stopped.
    /// </summary>
    public class Stopwatch {
        private readonly System.Diagnostics.Stopwatch _watch = new System.Diagnostics.Stopwatch();

        public bool IsRunning {
            get { return _watch.IsRunning; }
            set {
                if (value)
                    _watch.Start();
                else
                    _watch.Stop();
            }
        }
    }
}
