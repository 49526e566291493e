/*
 * Dialog contract that raises Completed, carrying its result in event args.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Microsoft.Win32;
namespace CardPlay.Client.Tasks {
    public interface IDialog {
        event EventHandler<DialogResultCompletionEventArgs> Completed;
    }
}
