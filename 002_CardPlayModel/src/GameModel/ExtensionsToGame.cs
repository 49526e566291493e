using System;
using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.Model.GameModel
{
	/// <summary>
	/// Turns common table chores into sequences of single actions run through the game, so each
	/// flip or move can be undone on its own.
	/// </summary>
	public static class ExtensionsToGame
	{
        /// <summary>
        /// Determines whether the specified game is in a playable state.
        /// </summary>
        /// <param name="game">The game.</param>
        /// <returns><c>true</c> if it is in a playable state, otherwise <c>false</c>.</returns>
        public static bool IsPlayable(this IGame game)
        {
            StateOfPlay state = game.StateOfPlay;
            // GameOver counts as playable, so only the remaining states report false.
            return state == StateOfPlay.NotStarted || state == StateOfPlay.InProgress || state == StateOfPlay.GameOver;
        }

        /// <summary>
        /// Determines whether the current game state has any empty card piles that match the specified pattern.
        /// </summary>
        /// <param name="cardGame">The card game.</param>
        /// <param name="pattern">The pattern.</param>
        /// <returns><c>true</c> if there are any empty piles that match the specified pattern, otherwise <c>false</c>.</returns>
        public static bool AnyEmptyPilesNamed(this ICardGame cardGame, string pattern)
        {
            return cardGame.PilesNamed(pattern).Any(pile => pile.IsEmpty);
        }

        /// <summary>
        /// Returns all card piles that are not empty and match the specified pattern.
        /// </summary>
        /// <param name="cardGame">The card game.</param>
        /// <param name="pattern">The pattern.</param>
        /// <returns>A sequence of <see cref="CardPile"/> objects.</returns>
        public static IEnumerable<CardPile> NonEmptyPilesNamed(this ICardGame cardGame, string pattern)
        {
            return cardGame.PilesNamed(pattern).Where(pile => !pile.IsEmpty);
        }

        /// <summary>
        /// Flips the <see cref="CardPile.TopCard"/> cards that are not face up to face up.
        /// </summary>
        /// <param name="cardGame">The card game.</param>
        /// <param name="pattern">The pattern to select which piles to flip the top cards of.</param>
        /// <post>All non-empty piles matching the specified pattern have their top cards face up.</post>
        public static void FlipFaceDownTopCardsInPilesMatching(this CardGame cardGame, string pattern)
        {
            // The query is lazy: each pile's top card is tested when the loop reaches it, after
            // the flips on earlier piles have run.
            var flipActions =
                from pile in cardGame.NonEmptyPilesNamed(pattern)
                where !pile.TopCard.IsFaceUp
                select new FlipCardAction(cardGame, pile.LocationOf(pile.TopCard));

            foreach (var action in flipActions)
            {
                cardGame.Execute(action);
            }
        }

        public static void FillFromReserveEmptyPilesMatching(this CardGame cardGame, string pattern)
        {
            // Expects the game to hold a pile named "reserve".
            cardGame.FillEmptyPilesMatching(pattern, cardGame[CardGame.Reserve]);
        }

        /// <summary>
        /// Fills specified piles from the stock pile, face up.
        /// </summary>
        /// <param name="cardGame">The card game.</param>
        /// <param name="pattern">The pattern to select the target piles.</param>
        /// <post>All target piles have any empty spaces filled with face up cards.</post>
        public static void FillFromStockEmptyPilesMatching(this CardGame cardGame, string pattern)
        {
            // deal from the deal target before the stock pile, when both are available...
            cardGame.FillEmptyPilesMatching(pattern, cardGame[cardGame.NameOfDealTarget]);
            // Each call fills only piles that are still empty, so the stock only tops up what the
            // deal target could not cover.
            cardGame.FillEmptyPilesMatching(pattern, cardGame[CardGame.Stock]);
        }

        /// <summary>
        /// Fills targeted piles with cards from a source pile, turning face-down cards face up.
        /// </summary>
        /// <param name="cardGame">The card game.</param>
        /// <param name="pattern">The target pile pattern.</param>
        /// <param name="source">The source pile.</param>
        public static void FillEmptyPilesMatching(this CardGame cardGame, string pattern, CardPile source)
        {
            // targets Emit each pile matching the pattern which is currently empty
            IEnumerable<PartLocation> targets = from pile in cardGame.PilesNamed(pattern) where pile.IsEmpty select new PartLocation(pile.Location.Path, 0);

            // PartLocation is a struct, so lowering this copy's Index leaves the source pile's own
            // Location unchanged.
            PartLocation sourceLocation = source.Location;
            // Starts at the top card. An empty source gives -1, so no target is taken and nothing
            // moves.
            sourceLocation.Index = source.Count - 1;
            // for each target, until we run out of cards in the source, 
            // move top card to the target, face up
            // each action is explicit to down stream can undo/redo
            foreach (PartLocation target in targets.TakeWhile(pile => sourceLocation.Index >= 0))
            {
                // A face-down card is turned up before it moves, so every moved card lands face
                // up.
                if (!source.CardAt(sourceLocation.Index).IsFaceUp)
                {
                    cardGame.Execute(new FlipCardAction(cardGame, sourceLocation));
                }
                cardGame.Execute(new MoveCardAction(cardGame, sourceLocation, target));
                // Example: a source of 2 cards and 3 empty targets fills two targets, and
                // TakeWhile then stops on -1.
                --sourceLocation.Index;
            }
        }
	}
}
