using System;
using CardPlay.Model.ActionModel;

namespace CardPlay.Model.GameModel
{
    /// <summary>
    /// The history of a game's plays: after each move, undo or redo it hands HistoryChanged the
    /// state of play from before it.
    /// </summary>
    public class HistoryOfPlays : ActionHistory
    {
        private readonly IGame _game;
        private StateOfPlay _stateBefore;

        public HistoryOfPlays(IGame game)
        {
            _game = game;
        }

        public Action<StateOfPlay> HistoryChanged { get; set; }

        protected override void OnChanging()
        {
            _stateBefore = _game.StateOfPlay;
        }

        protected override void OnChanged()
        {
            if (HistoryChanged != null)
                HistoryChanged(_stateBefore);
        }
    }
}
