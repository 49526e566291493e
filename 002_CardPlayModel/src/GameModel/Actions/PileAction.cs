using System;
using CardPlay.Model.Primitives;

namespace CardPlay.Model.GameModel.Actions
{
    //
    // Summary:
    //     Defines methods and properties for actions that are executed in a pile of cards.
    public abstract class PileAction : GameAction, IPileAction
    {
        //
        // Constructors:
        //     Initializes a new instance of the PileAction class.
        //
        // Parameters:
        //   cardGame:
        //     The game in which the action will occur.
        //
        //   location:
        //     The location of the pile in which the action will occur.
        protected PileAction(CardGame cardGame, PartLocation location)
            : base(cardGame, location)
        {
            // The pile is looked up now so an action on a location with no pile fails at
            // construction.
            Guard.Against<ArgumentException>(SourcePile == null, "Pile");
        }

        //
        // Summary:
        //     Gets the anchoring point in the game model of the action.
        public CardPile SourcePile
        {
            // The pile is looked up again on each access rather than cached, so it reflects what
            // the game holds at that location now.
            get { return CardGame.PileAt(Location); }
        }
        //
        // Summary:
        //     Gets the anchoring point in the game model of the action, from the top to pile.
        public CardPile TopPile
        {
            get { return SourcePile.TopPile(Location.Index); }
        }
    }
}
