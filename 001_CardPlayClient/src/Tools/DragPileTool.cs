/*
 * A concrete drag tool that has the IPlayingContext found through its site create the draggable
 * for a hit part, and leaves all drag handling to DragDropTool.
 */
namespace CardPlay.Client.Tools
{
   using System.ComponentModel.Composition;
   using CardPlay.Client.ViewModels;
   using CardPlay.Model.GameModel;

   public class DragPileTool : DragDropTool
   {
      public DragPileTool(IToolSite host)
         : base(host)
      {
      }

      protected override IDraggable CreateDragObject(PartLocation partLocation)
      {
         // If the site supplies no context, the cast yields null and the next line throws
         // NullReferenceException.
         var context = (IPlayingContext)this.Site.GetService(typeof(IPlayingContext));
         return context.CreateDragObject(partLocation);
      }
   }
}
