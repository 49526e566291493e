using System;
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.Model.GameModel
{
    /// <summary>
    /// Permits an action when a rule registered for its type, at a pile pattern that its location
    /// matches or at no pattern, accepts it; every other action is refused. Registering a rule again
    /// for the same type and pattern replaces the earlier one.
    /// </summary>
    public class PlayingRules : IPlayingRules
    {
        private readonly List<Rule> _rules = new List<Rule>();

        /// <summary>Rules registered here apply only to piles whose names match the pattern.</summary>
        public Scope At(string pattern)
        {
            return new Scope(this, pattern);
        }

        /// <summary>A rule registered here applies at every pile.</summary>
        public Permission<TAction> Permit<TAction>() where TAction : GameAction
        {
            return new Permission<TAction>(this, null);
        }

        /// <summary>Drops every rule for the action type, wherever it was registered.</summary>
        public PlayingRules Revert<TAction>() where TAction : GameAction
        {
            _rules.RemoveAll(rule => rule.ActionType == typeof(TAction));
            return this;
        }

        public bool Permit(GameAction action)
        {
            return _rules.Any(rule => rule.AppliesTo(action) && rule.Condition(action));
        }

        private void Register(string pattern, Type actionType, Func<GameAction, bool> condition)
        {
            Remove(pattern, actionType);
            _rules.Add(new Rule { Pattern = pattern, ActionType = actionType, Condition = condition });
        }

        private void Remove(string pattern, Type actionType)
        {
            _rules.RemoveAll(rule => rule.Pattern == pattern && rule.ActionType == actionType);
        }

        private class Rule
        {
            public string Pattern;
            public Type ActionType;
            public Func<GameAction, bool> Condition;

            public bool AppliesTo(GameAction action)
            {
                return ActionType.IsInstanceOfType(action) && (Pattern == null || action.Location.Matches(Pattern));
            }
        }

        public class Scope
        {
            private readonly PlayingRules _rules;
            private readonly string _pattern;

            internal Scope(PlayingRules rules, string pattern)
            {
                _rules = rules;
                _pattern = pattern;
            }

            public Permission<TAction> Permit<TAction>() where TAction : GameAction
            {
                return new Permission<TAction>(_rules, _pattern);
            }

            public Scope ConditionallyPermit<TAction>(Func<TAction, bool> condition) where TAction : GameAction
            {
                Permit<TAction>().When(condition);
                return this;
            }

            public Scope Revert<TAction>() where TAction : GameAction
            {
                _rules.Remove(_pattern, typeof(TAction));
                return this;
            }
        }

        public class Permission<TAction> where TAction : GameAction
        {
            private readonly PlayingRules _rules;
            private readonly string _pattern;

            internal Permission(PlayingRules rules, string pattern)
            {
                _rules = rules;
                _pattern = pattern;
            }

            public void When(Func<TAction, bool> condition)
            {
                _rules.Register(_pattern, typeof(TAction), action => condition((TAction)action));
            }

            public void Never()
            {
                When(action => false);
            }
        }
    }
}
