namespace CardPlay.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using CardPlay.Client.Model;
    using CardPlay.Model;
    using CardPlay.Model.GameModel;

    /// <summary>
    /// The main window: the game being played and the Game menu's commands. It starts, when first
    /// activated, with a new deal of the first game the packages list, and records each game as it
    /// is left.
    /// </summary>
    [Export(typeof(IShell))]
    public class ShellViewModel : Screen, IShell
    {
        private readonly IWindowManager _windowManager;
        private readonly IEnumerable<IGamePackage> _packages;
        private readonly IRandomNumberSequence _series;
        private readonly Random _gameNumbers = new Random();
        private GameViewModel _currentGame;
        private int _gameNumber;

        [ImportingConstructor]
        public ShellViewModel(IWindowManager windowManager, [ImportMany] IEnumerable<IGamePackage> packages, IRandomNumberSequence series)
        {
            _windowManager = windowManager;
            _packages = packages;
            _series = series;
        }

        public GameViewModel CurrentGame
        {
            get { return _currentGame; }
            private set
            {
                _currentGame = value;
                DisplayName = value.DisplayName;
                NotifyOfPropertyChange(() => CurrentGame);
            }
        }

        /// <summary>
        /// Deals the current game anew with a new number. A game in progress is first put to the
        /// player: quit it, restart it, or keep playing.
        /// </summary>
        public async void NewGame()
        {
            if (CurrentGame.Game.StateOfPlay == StateOfPlay.InProgress)
            {
                var dialog = IoC.Get<NewGameViewModel>();
                bool? answer = null;
                dialog.Completed += (sender, e) =>
                {
                    answer = e.DialogResult;
                    dialog.TryCloseAsync(e.DialogResult);
                };
                await _windowManager.ShowDialogAsync(dialog);

                if (answer != true)
                    return;
                if (dialog.RestartRequested)
                {
                    RestartGame();
                    return;
                }
            }

            Deal(CurrentGame.Descriptor, NewGameNumber());
        }

        /// <summary>
        /// Shows the games to choose from; the one chosen becomes the current game, with a new deal.
        /// </summary>
        public async void SelectGame()
        {
            var browser = new GameBrowserViewModel(_packages, GameRepository.History, _series);
            if (await _windowManager.ShowDialogAsync(browser) == true)
                Deal(browser.SelectedGame.Descriptor, NewGameNumber());
        }

        /// <summary>Deals the same game number again.</summary>
        public void RestartGame()
        {
            Deal(CurrentGame.Descriptor, _gameNumber);
        }

        public void Undo()
        {
            CurrentGame.Game.History.Undo();
        }

        public void Exit()
        {
            TryCloseAsync();
        }

        /// <summary>
        /// Deals on first activation rather than at construction, when the parts it needs (the
        /// images, through IoC) may still be being composed.
        /// </summary>
        protected override Task OnInitializedAsync(CancellationToken cancellationToken)
        {
            Deal(_packages.SelectMany(package => package.Games).First(), NewGameNumber());
            return base.OnInitializedAsync(cancellationToken);
        }

        protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
        {
            if (close)
                CurrentGame.RecordResult();
            return base.OnDeactivateAsync(close, cancellationToken);
        }

        private void Deal(IGameDescriptor descriptor, int gameNumber)
        {
            if (CurrentGame != null)
                CurrentGame.RecordResult();
            _gameNumber = gameNumber;
            _series.Seed = gameNumber;
            CurrentGame = GameViewModel.Create(descriptor, _series);
        }

        private int NewGameNumber()
        {
            return _gameNumbers.Next();
        }
    }
}
