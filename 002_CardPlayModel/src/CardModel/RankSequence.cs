/*
 * Static predicates comparing a rank with the rank that follows it, plus helpers that count
 * wrapped steps between two ranks. Ascending and descending tests count forward or backward steps
 * around the suit, so ranks at the two ends can still follow each other. DontCare accepts any
 * pair.
 */
using System;

namespace CardPlay.Model.CardModel
{
    public static class RankSequence
    {
        public static bool DontCare( Rank rank, Rank nextRank )
        {
            return true;
        }

        public static bool SameRank( Rank rank, Rank nextRank )
        {
            return rank == nextRank;
        }

        public static bool AdjacentRank( Rank rank, Rank nextRank )
        {
            // King and Ace count as neighbours in either order, as well as any two ranks whose
            // enum values differ by exactly one.
            return ( rank == Rank.King  &&  nextRank == Rank.Ace )
                || ( rank == Rank.Ace   &&  nextRank == Rank.King )
                || Math.Abs( rank - nextRank ) == 1;
        }

        public static bool AscendingRank( Rank rank, Rank nextRank )
        {
            return AscendingDifference(rank, nextRank) == 1;
        }

        public static bool DescendingRank( Rank rank, Rank nextRank )
        {
            return DescendingDifference(rank, nextRank) == 1;
        }

        public static int AscendingDifference( Rank rank, Rank nextRank )
        {
            var difference = nextRank - rank;
            // A negative gap has RanksPerSuit added. So if nextRank is one step below rank, the
            // result is RanksPerSuit - 1 instead of -1, and AscendingRank then rejects it.
            return difference >= 0 ? difference : difference + CardFace.RanksPerSuit;
        }

        public static int DescendingDifference( Rank rank, Rank nextRank )
        {
            // Swapping the arguments turns the forward count into a backward count with the same
            // wrap rule.
            return AscendingDifference(nextRank, rank);
        }
    }
}
