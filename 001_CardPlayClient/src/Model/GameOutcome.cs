/*
 * Lists three possible game outcomes, each with a localized display name.
 */
namespace CardPlay.Client.Model {
    using CardPlay.Model;

    public enum GameOutcome {
        /// <summary>
        /// Each attribute names an entry in Resources to use as display text.
        /// </summary>
        [LocalizedDescription("Enum_Abandoned", NameResourceType = typeof(Resources))] Abandoned,
        [LocalizedDescription("Enum_Lost", NameResourceType = typeof(Resources))] Lost,
        [LocalizedDescription("Enum_Won", NameResourceType = typeof(Resources))] Won
    }
}
