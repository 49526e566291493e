/*
 * Wraps System.Random behind IRandomNumberSequence so that a series can be replayed. Setting Seed,
 * or calling Reset, restarts the series from the stored seed.
 */
using System;
using CardPlay.Model.GameModel;

namespace CardPlay.Tests
{
    /// <summary>A seeded series of random numbers for tests.</summary>
    public class SeededSequence : IRandomNumberSequence
    {
        private Random _random;
        private int _seed;

        /// <summary>
        /// The constructor goes through the Seed setter, so _random exists before the first call to
        /// Next.
        /// </summary>
        public SeededSequence(int seed) { Seed = seed; }

        public int Seed { get { return _seed; } set { _seed = value; Reset(); } }

        /// <summary>
        /// Returns a number from 0 up to maxValue - 1.
        /// </summary>
        public int Next(int maxValue) { return _random.Next(maxValue); }

        public void Reset() { _random = new Random(_seed); }
    }
}
