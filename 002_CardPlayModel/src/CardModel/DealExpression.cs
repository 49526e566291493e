/*
 * Builds the text pieces of a deal script: the orientation word, a card's face with its
 * orientation, and a "remaining" entry placed at a given step.
 */
using System;
using System.Diagnostics.Contracts;

namespace CardPlay.Model.CardModel
{
	public static class DealExpression
	{
        public const string Remaining = "remaining";
        public const string Up = "up";
        public const string Down = "down";

        public static string ForOrientation(CardOrientation orientation)
        {
            // Any orientation other than FaceUp yields "down".
            return orientation == CardOrientation.FaceUp ? Up : Down;
        }

        public static string ForRemainingCards(CardOrientation orientation, int atStep = 20)
        {
            // The leading semicolons match the step separator in DealSequence, so with the default
            // 20 the split script puts this entry at step 20.
            return new string(';',atStep) + Remaining + ' ' + ForOrientation(orientation);
        }
        public static string ForCard(Suit suit, Rank rank, CardOrientation orientation)
        {
            // ToLower applies to the whole formatted string, so the suit and rank names come out
            // in lowercase.
            return string.Format("face({0} {1}) {2}", suit, rank, ForOrientation(orientation)).ToLower();
        }
	}
}
