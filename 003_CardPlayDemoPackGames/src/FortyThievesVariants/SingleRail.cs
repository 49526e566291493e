using System;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
    {
    /// <summary>
    /// A game like Double Rail, but played with a single deck.
    /// </summary>
    [Game("bcff246a-3b0c-48df-961d-06dff21d49e5", FortyThieves.FamilyName, 1, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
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
