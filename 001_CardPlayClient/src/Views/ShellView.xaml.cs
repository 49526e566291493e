/*
 * Passes window activation and deactivation on to the Caliburn.Micro screen held in DataContext.
 */
namespace CardPlay.Client.Views
{
   using System;
   using System.Windows;
   using System.Windows.Controls;
   using Caliburn.Micro;

   public partial class ShellView : Window
   {
      /// <summary>
      /// If DataContext is not an IScreen, the cast throws; if it is null, the handlers below
      /// throw.
      /// </summary>
      IScreen Model { get { return (IScreen)DataContext; } }

      private void ShellView_OnActivated(object sender, EventArgs e)
      {
         Model.ActivateAsync();
      }

      private void ShellView_OnDeactivated(object sender, EventArgs e)
      {
         // Passing false deactivates the screen without closing it.
         Model.DeactivateAsync(false);
      }
   }
}
