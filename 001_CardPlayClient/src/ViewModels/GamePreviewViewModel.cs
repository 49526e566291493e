namespace CardPlay.Client.ViewModels
{
    /// <summary>
    /// Shows a game dealt, through the same view model and view as the table.
    /// </summary>
    public class GamePreviewViewModel
    {
        public GamePreviewViewModel(GameViewModel gameVisual)
        {
            GameVisual = gameVisual;
        }

        public GameViewModel GameVisual { get; private set; }
    }
}
