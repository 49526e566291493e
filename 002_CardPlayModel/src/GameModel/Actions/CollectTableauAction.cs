/*
 * Queues moves that gather the cards of every non-empty tableau pile onto the target pile. It
 * works in rounds. Each round visits each pile's current top location, from the last pile to the
 * first, and queues a flip if that card is face up, then a move. After that the pile's location
 * steps down one, or the pile drops out once its bottom card is queued.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using CardPlay.Model.ActionModel;

namespace CardPlay.Model.GameModel.Actions
{
	public class CollectTableauAction : ComplexAction
	{
        public CollectTableauAction(CardGame cardGame, PartLocation targetLocation)
		{
            Guard.Against<ArgumentNullException>(cardGame == null, "cardGame");

            // source piles are 'tableau\d*
            // empty piles are ignored...
	        IEnumerable<CardPile> nonEmptyTableauPiles = from pile in cardGame.PilesNamed(CardGame.AnyTableau) where !pile.IsEmpty select pile;
	        List<PartLocation> topCardLocations = (from pile in nonEmptyTableauPiles select pile.Top).ToList();

		    while (topCardLocations.Count > 0)
            {
		        // Walking from the end lets RemoveAt drop a pile without shifting entries not yet
		        // visited this round.
		        int index = topCardLocations.Count;
                while (index > 0)
                {
                    // if index is 0, then this is the last time through...
                    PartLocation location = topCardLocations[--index];
                    // Card faces are read now, while the actions are built, not when they run.
                    if (cardGame.CardAt(location).IsFaceUp)
                    {
                        Add(new FlipCardAction(cardGame, location));
                    }
                    // Index rises before each move, so a target index of -1 puts the first
                    // gathered card at 0.
                    ++targetLocation.Index;
                    Add(new MoveCardAction(cardGame, location, targetLocation));
                    if (location.Index > 0)
                    {
                        topCardLocations[index] = location.PreviousLocation;
                    }
                    else
                    {
                        topCardLocations.RemoveAt(index);
                    }
                }
            }
		}
	}
}
