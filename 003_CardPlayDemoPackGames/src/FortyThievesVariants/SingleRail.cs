using System;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
    {
    /// <summary>
    /// A game like Double Rail, but played with a single deck.
    /// </summary>
    public class SingleRail : DoubleRail
        {
        #region Primitive Operations

        public SingleRail()
            {
            // One deck, four foundations and four tableaus scale the double-deck game down.
            this.TotalDecks = 1;
            this.TotalFoundations = 4;
            this.TotalTableaus = 4;
            }

        #endregion
        }
    }
