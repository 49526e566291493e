using System;

namespace CardPlay.Model.ActionModel
{
    /// <summary>An action whose execution and reversal are the delegates it is given.</summary>
    public class DelegatingAction : IAction
    {
        public System.Action OnExecute { get; set; }

        public System.Action OnReverse { get; set; }

        public void Execute()
        {
            OnExecute();
        }

        public void Reverse()
        {
            OnReverse();
        }
    }

    /// <summary>An action whose execution returns a value that its reversal is handed back.</summary>
    public class DelegatingAction<T> : IAction
    {
        private T _result;

        public Func<T> OnExecute { get; set; }

        public Action<T> OnReverse { get; set; }

        public void Execute()
        {
            _result = OnExecute();
        }

        public void Reverse()
        {
            OnReverse(_result);
        }
    }
}
