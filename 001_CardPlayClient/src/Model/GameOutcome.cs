namespace CardPlay.Client.Model {
    /// <summary>
    /// Abandoned is zero, so a default outcome reads as Abandoned.
    /// </summary>
    public enum GameOutcome { Abandoned, Lost, Won }
}
