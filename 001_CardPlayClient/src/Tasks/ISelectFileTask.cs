/*
 * File-selection task that is also a Caliburn.Micro IResult and exposes the chosen FileName.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Caliburn.Micro;
using Microsoft.Win32;
namespace CardPlay.Client.Tasks {
    public interface ISelectFileTask : ITask, IResult {
        string FileName { get; }
    }
}
