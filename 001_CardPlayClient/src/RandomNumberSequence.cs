/*
 * Supplies random numbers through a MEF export, with a fresh instance for each import. Setting
 * Seed rebuilds the generator, so the same seed replays the same sequence, and Reset restarts it
 * from the current seed.
 */
namespace CardPlay.Client
{
   using System;
   using System.ComponentModel.Composition;
   using CardPlay.Model.GameModel;

   [Export(typeof(IRandomNumberSequence))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public sealed class RandomNumberSequence : IRandomNumberSequence
   {
      /// <summary>
      /// Until Seed is set or Reset is called, the generator has a default seed, so Seed reports 0
      /// while the sequence does not come from seed 0.
      /// </summary>
      private Random _series = new Random();
      private int _seed;

      public int Seed
      {
         get { return this._seed; }
         set
         {
            this._seed = value;
            this.Reset();
         }
      }

      public int Next(int maxValue)
      {
         return this._series.Next(maxValue);
      }

      public void Reset()
      {
         this._series = new Random(this.Seed);
      }
   }
}
