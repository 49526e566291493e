/*
 * Changes Forty Thieves only in its setup: twelve tableaus, each dealt a single face-up card, with
 * all other rules inherited from the base game.
 */
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
    {
    /// <summary>
    /// A game similar to Forty Thieves, but with 12 tableaus.
    /// </summary>
    [Game("c456ef75-93fb-4d64-bfe3-d29bcf00dd63", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class BusyAces : FortyThieves
        {
        #region Building Blocks

        public BusyAces()
            {
            this.TotalTableaus = 12;
            this.TableauDealFormat = "1 up";
            }
        #endregion
        }
    }
