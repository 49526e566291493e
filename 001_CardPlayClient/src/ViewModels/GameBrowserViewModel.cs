/*
 * Builds one row for every game in every package, in package order, once at construction. Setting
 * SelectedGame rebuilds the preview and the history from the new row's descriptor, and setting it
 * to null clears both. Play and Cancel close the dialog with a bool, and the caller reads
 * SelectedGame after a true result.
 */
namespace CardPlay.Client.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using CardPlay.Client.Model;
    using CardPlay.Model;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.Primitives;

    /// <summary>
    /// The Select Game dialog: every game of the packages, and for the one selected a dealt preview
    /// and its history of play. Play confirms the selection; Cancel leaves it.
    /// </summary>
    public class GameBrowserViewModel : Screen
    {
        private readonly IStorage _storage;
        private readonly IRandomNumberSequence _series;
        private GameRow _selectedGame;
        private GamePreviewViewModel _preview;
        private GameHistoryViewModel _history;

        public GameBrowserViewModel(IEnumerable<IGamePackage> packages, IStorage storage, IRandomNumberSequence series)
        {
            _storage = storage;
            _series = series;
            DisplayName = Resources.Caption_GameBrowser;
            // The list is copied at construction, so games added to the packages afterwards do not
            // appear.
            Games = packages.SelectMany(package => package.Games).Select(game => new GameRow(game)).ToList();
        }

        public IList<GameRow> Games { get; private set; }

        public GameRow SelectedGame
        {
            get { return _selectedGame; }
            set
            {
                _selectedGame = value;
                // A new deal and a new history are built on every set, even when the same row is
                // set again.
                Preview = value == null ? null : new GamePreviewViewModel(GameViewModel.Create(value.Descriptor, _series));
                History = value == null ? null : new GameHistoryViewModel(_storage, value.Descriptor);
                // Preview and History have already raised their own change notices from their
                // setters before SelectedGame announces its change.
                NotifyOfPropertyChange(() => SelectedGame);
            }
        }

        public GamePreviewViewModel Preview
        {
            get { return _preview; }
            private set
            {
                _preview = value;
                NotifyOfPropertyChange(() => Preview);
            }
        }

        public GameHistoryViewModel History
        {
            get { return _history; }
            private set
            {
                _history = value;
                NotifyOfPropertyChange(() => History);
            }
        }

        public void Play()
        {
            // Play with nothing selected closes with false, the same result as Cancel.
            TryCloseAsync(SelectedGame != null);
        }

        public void Cancel()
        {
            TryCloseAsync(false);
        }

        /// <summary>A game as the list shows it, its levels described as the model's enums describe themselves.</summary>
        public class GameRow
        {
            public GameRow(IGameDescriptor descriptor)
            {
                Descriptor = descriptor;
            }

            /// <summary>
            /// Marked as not browsable so that lists built from the row's properties leave the
            /// descriptor out and show only the text and number columns below.
            /// </summary>
            [Browsable(false)]
            public IGameDescriptor Descriptor { get; private set; }

            /// <summary>
            /// These properties read through the descriptor on every get and cache nothing.
            /// </summary>
            public string Name { get { return Descriptor.DisplayName; } }

            public string Family { get { return Descriptor.Family; } }

            public int Decks { get { return Descriptor.NumberOfDecks; } }

            /// <summary>
            /// Each level is turned into text through ToLocalizedString.
            /// </summary>
            public string Skill { get { return Descriptor.LevelOfSkill.ToLocalizedString(); } }

            public string Difficulty { get { return Descriptor.LevelOfDifficulty.ToLocalizedString(); } }

            public string PlayingTime { get { return Descriptor.TypicalPlayingTime.ToLocalizedString(); } }
        }
    }
}
