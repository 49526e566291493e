/*
 * Declares an Entity Framework context with player and game-play sets, plus extension methods that
 * walk an ITreeNode hierarchy through its ParentNode and ChildNodes links. Ancestors climbs
 * parents lazily, Descendants recurses depth-first in pre-order, and the Self variants put the
 * starting node first. GetService searches the node and then each ancestor in turn for
 * IServiceProvider implementations, and returns the first non-null answer.
 */
namespace CardPlay.Client.Model.Persistence
{
   using System.Data.Entity;

   public class DataContext : DbContext
   {
      public DbSet<Player> Players { get; set; }
      public DbSet<GamePlay> History { get; set; }
   }
}

namespace CardPlay.Client.Model
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Windows;
   using CardPlay.Client.ViewModels;

   public static class TreeNodeExtensions
   {
      public static Int32 ToChildIndex( this ITreeNode node )
      {
         // The index is the count of siblings before the node, so a third child gives 2 and a root
         // gives -1; if the node is missing from its parent's ChildNodes, the result equals the
         // child count.
         return node.ParentNode == null ? -1 : ( node.ParentNode.ChildNodes.TakeWhile(x => x != node ).Count( ));
      }

      public static IEnumerable<ITreeNode> Siblings( this ITreeNode node )
      {
         return node.ParentNode == null ? Enumerable.Empty<ITreeNode>() : node.ParentNode.ChildNodes.Where( n => n != node );
      }

      public static IEnumerable<ITreeNode> SelfWithAncestors( this ITreeNode node )
      {
         return Enumerable.Repeat( node, 1 ).Concat( node.Ancestors() );
      }

      public static IEnumerable<ITreeNode> SelfWithDescendants( this ITreeNode root )
      {
         return Enumerable.Repeat( root, 1 ).Concat( root.Descendants() );
      }

      public static IEnumerable<ITreeNode> Ancestors( this ITreeNode node )
      {
         while ( node.ParentNode != null )
         {
            node = node.ParentNode;
            yield return node;
         }
      }

      public static IEnumerable<ITreeNode> Descendants( this ITreeNode root )
      {
         // Pre-order: each child is yielded before its own subtree, and the recursion goes as deep
         // as the tree does.
         foreach ( var node in root.ChildNodes )
         {
            yield return node;
            foreach ( var descendant in node.Descendants() )
            {
               yield return descendant;
            }
         }
      }

      public static Object GetService( this ITreeNode node, Type type )
      {
         // The nearest provider that answers wins, so a node can shadow a service its ancestors
         // offer; the result is null when none answers.
         return node.SelfWithAncestors()
                    .OfType<IServiceProvider>()
                    .Select(provider => provider.GetService(type))
                    .FirstOrDefault(result => result != null);
      }

      public static T GetService<T>( this ITreeNode node ) where T : class
      {
         // A null result stays null, but a non-null result of another type makes the cast throw
         // InvalidCastException.
         return (T)node.GetService( typeof( T ) );
      }
   }
}
