using System;
using System.Collections.Generic;
using System.Linq;

namespace CardPlay.Model.ActionModel
{
    /// <summary>
    /// Records actions in transactions. Each transaction is one change: Undo reverses all of its
    /// actions, last first, and Redo runs them again. A scope opened while another is open joins
    /// its transaction.
    /// </summary>
    public class ActionHistory : IActionHistory
    {
        private readonly Stack<IAction> _done = new Stack<IAction>();
        private readonly Stack<IAction> _undone = new Stack<IAction>();
        private ComplexAction _transaction;
        private int _depth;

        /// <summary>Raised as the outermost transaction ends, while actions can still join it.</summary>
        public event EventHandler TransactionEnding = delegate { };

        public bool InTransaction
        {
            get { return _depth > 0; }
        }

        public int TotalChanges
        {
            get { return _done.Count; }
        }

        public bool CanUndo
        {
            get { return !InTransaction && _done.Count > 0; }
        }

        public bool CanRedo
        {
            get { return !InTransaction && _undone.Count > 0; }
        }

        /// <summary>Opens a transaction scope; the transaction is recorded when the outermost scope is disposed.</summary>
        public ITransactionScope TransactionScope
        {
            get
            {
                if (_depth == 0)
                {
                    OnChanging();
                    _transaction = new ComplexAction();
                }
                ++_depth;
                return new Scope(this);
            }
        }

        public void Undo()
        {
            if (CanUndo)
                Move(_done, _undone, action => action.Reverse());
        }

        public void Redo()
        {
            if (CanRedo)
                Move(_undone, _done, action => action.Execute());
        }

        /// <summary>Called before a transaction, an undo or a redo changes anything.</summary>
        protected virtual void OnChanging()
        {
        }

        /// <summary>Called after a transaction, an undo or a redo has ended.</summary>
        protected virtual void OnChanged()
        {
        }

        private void Move(Stack<IAction> from, Stack<IAction> to, Action<IAction> change)
        {
            OnChanging();
            var action = from.Pop();
            change(action);
            to.Push(action);
            OnChanged();
        }

        private void EndScope()
        {
            if (_depth == 1)
                TransactionEnding(this, EventArgs.Empty);

            if (--_depth > 0)
                return;

            if (_transaction.Any())
            {
                _done.Push(_transaction);
                _undone.Clear();
            }
            _transaction = null;
            OnChanged();
        }

        private class Scope : ITransactionScope
        {
            private readonly ActionHistory _history;

            public Scope(ActionHistory history)
            {
                _history = history;
            }

            public void Execute(IAction action)
            {
                action.Execute();
                _history._transaction.Add(action);
            }

            public void Dispose()
            {
                _history.EndScope();
            }
        }
    }
}
