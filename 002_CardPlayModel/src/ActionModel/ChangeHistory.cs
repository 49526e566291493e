using System;
using System.Diagnostics.Contracts;

namespace CardPlay.Model.ActionModel
{
    /// <summary>Defines the operations available on an action that's successfully executed.</summary>
    public interface IAction
    {
        /// <summary>Run the action.</summary>
        void Execute();

        /// <summary>Reverse the execution without changing any parameter states, so it can be re-executed.</summary>
        void Reverse();
    }

    /// <summary>Defines the public interface contract for a type that tracks and manages the changes made over time to a data set.</summary>
    public interface IChangeHistory
    {
        /// <summary>Gets a value indicating whether an undo operation is available.</summary>
        /// <value><c>true</c> if an undo operation is available, <c>false</c> otherwise.</value>
        bool CanUndo { get; }

        /// <summary>Gets a value indicating whether a redo operation is available.</summary>
        /// <value><c>true</c> if a redo operation is available, <c>false</c> otherwise.</value>
        bool CanRedo { get; }

        /// <summary>Undoes the the last change.</summary>
        void Undo();

        /// <summary>Redoes the the next change.</summary>
        void Redo();
    }

    /// <summary>Specialization of <see cref="IChangeHistory" /> that tracks primitive edit operations and can selectively undo and redo changes.</summary>
    public interface IActionHistory : IChangeHistory
    {
        /// <summary>Gets the total number of changes made in this history.</summary>
        /// <value>The total number of changes.</value>
        int TotalChanges { get; }
    }

    /// <summary>Encapsulates an atomic transaction, such that an entire compound operation can be fully completed or abandoned at any point.</summary>
    public interface ITransactionScope : IDisposable
    {
        /// <summary>Executes the specified transactional action within this scope.</summary>
        /// <param name="action">The action to execute as a transactional operation.</param>
        void Execute(IAction action);
    }
}
