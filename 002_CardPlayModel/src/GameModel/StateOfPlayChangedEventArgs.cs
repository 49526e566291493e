/*
 * Event data carrying the state of play before and after a change. Both values are set once in the
 * constructor and are read-only to outside code.
 */
using System;

namespace CardPlay.Model.GameModel {
    public sealed class StateOfPlayChangedEventArgs : EventArgs {
        public StateOfPlayChangedEventArgs(StateOfPlay oldState,StateOfPlay newState) {
            this.OldState=oldState;
            this.NewState=newState;
        }
        public StateOfPlay OldState { get; private set; }
        public StateOfPlay NewState { get; private set; }
    }
}
