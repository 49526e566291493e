using CardPlay.Model.ActionModel;

namespace CardPlay.Model.GameModel.Actions
{
    /// <summary>Specialization of an action that pertains to a card pile.</summary>
    public interface IPileAction : IAction
    {
        /// <summary>Gets the source pile for this action.</summary>
        /// <value>The affected card pile.</value>
        CardPile SourcePile { get; }
    }
}
