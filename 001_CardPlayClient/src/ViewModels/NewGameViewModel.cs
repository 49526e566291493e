/*
 * Offers three choices when a new game is requested during play. Quit and restart both complete
 * the dialog with true and carry the counts-as-loss description, and only restart also sets
 * RestartRequested. Keep playing completes with false. After a true result, a caller tells quit
 * from restart by reading RestartRequested.
 */
namespace CardPlay.Client.ViewModels
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel.Composition;
   using Caliburn.Micro;

   [Export(typeof(NewGameViewModel))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public sealed class NewGameViewModel : OptionDialog
   {
      public NewGameViewModel()
      {
         DisplayName = Resources.Caption_NewGame;
         Prompt = Resources.Prompt_NewGame;
         Options.AddRange(new[] { 
            new CommandViewModel
            {
               Instruction = Resources.Instruction_Quit,
               Description = Resources.Description_CountsAsLoss,
               Action = new RelayCommand<object>( _ => FireComplete( result: true ))
            },
            new CommandViewModel
            {
               Instruction = Resources.Instruction_Restart,
               Description = Resources.Description_CountsAsLoss,
               Action = new RelayCommand<object>( _ =>
               { 
                  // This is set before FireComplete so that Completed handlers can already see it.
                  this.RestartRequested = true;
                  FireComplete( result: true ); 
               })
            },
            new CommandViewModel 
            {
               Instruction = Resources.Instruction_KeepPlaying,
               Action = new RelayCommand<object>( _ => FireComplete( result: false ))
            },
         });
      }

      /// <summary>
      /// It stays false unless restart is chosen, and because the export is non-shared, each dialog
      /// instance starts with false.
      /// </summary>
      public bool RestartRequested { get; set; }
   }
}
