/*
 * Marks objects that carry a settable InHotState flag.
 */
namespace CardPlay.Client.ViewModels {
    public interface IHaveHotState {
        bool InHotState { get; set; }
    }
}
