/*
 * A Caliburn.Micro coroutine result that shows an Open File dialog and stores the chosen path in
 * FileName.
 */
namespace CardPlay.Client.Tasks
{
  using System.ComponentModel.Composition;
  using System.Windows;
  using Caliburn.Micro;
  using Microsoft.Win32;
  using Action = System.Action;
  using MessageBox = System.Windows.MessageBox;

  public class SelectFileTask : ISelectFileTask
  {
    public event System.EventHandler<ResultCompletionEventArgs> Completed;

    [Import]
    public IWindowManager WindowManager
    {
      get;
      set;
    }

    public string FileName
    {
      get;
      set;
    }

    public void Execute(CoroutineExecutionContext context)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      bool? result = openFileDialog.ShowDialog();

      if (result ?? false)
      {
        this.FileName = openFileDialog.FileName;
      }

      // WasCancelled is true only when the dialog returned false, and in that case FileName keeps
      // its earlier value. Raising Completed lets the coroutine continue.
      this.Completed(this, new ResultCompletionEventArgs { WasCancelled = result == false });
    }
  }
}
