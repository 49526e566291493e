/*
 * A base dialog screen holding a prompt and a list of command options. A subclass ends the dialog
 * by calling FireComplete, which raises Completed with the chosen true or false result.
 */
namespace CardPlay.Client.ViewModels
{
   using System;
   using System.Collections.Generic;
   using Caliburn.Micro;
   using CardPlay.Client.Tasks;

   public class OptionDialog : Screen, IDialog
   {
      private readonly List<CommandViewModel> _options = new List<CommandViewModel>();

      public event EventHandler<DialogResultCompletionEventArgs> Completed;

      public string Prompt { get; set; }

      public List<CommandViewModel> Options
      {
         get { return this._options; }
      }

      protected void FireComplete(bool result)
      { 
         // Completed is invoked directly, so a handler must be attached before any option runs, or
         // NullReferenceException is thrown.
         Completed(this, new DialogResultCompletionEventArgs
         {
            DialogResult = result
         });
      }
   }
}
