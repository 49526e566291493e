/*
 * Bundles several actions into one composite action: Execute runs the children in the order they
 * were added, and Reverse undoes them last-to-first so later changes are unwound before earlier
 * ones. Children come from the constructors or Add, and enumeration yields them in insertion
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace CardPlay.Model.ActionModel
{
    public class ComplexAction : IAction, IEnumerable<IAction>
    {
        readonly List<IAction> _actions = new List<IAction>();

        public ComplexAction()
        {
        }

        public ComplexAction(IEnumerable<IAction> actions)
        {
            _actions.AddRange(actions);
        }

        public void Add(IAction action)
        {
            _actions.Add(action);
        }

        #region IAction Members

        void IAction.Execute()
        {
            foreach (IAction action in _actions)
            {
                action.Execute();
            }
        }

        void IAction.Reverse()
        {
            // Pre-decrementing from Count visits indices 2, 1, 0 for three actions; an empty list
            // skips the loop.
            for (int i = _actions.Count; --i >= 0; )
            {
                _actions[i].Reverse();
            }
        }
        #endregion

        #region IEnumerable<IAction> Members
        public IEnumerator<IAction> GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator<IAction>>() != null);
            return _actions.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);
            return _actions.GetEnumerator();
        }
        #endregion
    }
}
