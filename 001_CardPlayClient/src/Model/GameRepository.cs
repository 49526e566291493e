using Caliburn.Micro;

namespace CardPlay.Client.Model {
    /// <summary>
    /// Where the history of play is kept: the IStorage that the bootstrapper exports.
    /// </summary>
    public static class GameRepository {
        public static IStorage History {
            get { return IoC.Get<IStorage>(); }
        }
    }
}
