using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.CongressVariants
    {
    /// <summary>
    /// Represents the Lady Palk solitaire game.
    /// </summary>
    [Game("e1a3c1c8-5b16-42cd-bc22-fd247aa3f8a6", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class LadyPalk : Diplomat
        {
        #region Rules

        /// <summary>
        /// Determines whether or not a given pick-up is legal for the tableau. This is true for the top pile in the
        /// tableau only.
        /// </summary>
        protected override bool IsTableauPickupAllowed (RemovePileAction action)
            {
            // Only the top card of a tableau can be picked up, and only from tableau piles.
            return action.Location.Matches ("tableau.*") && action.IsActingOnFaceUpTopPile();
            }
        #endregion

        #region Building Blocks

        public LadyPalk()
            {
            }
        #endregion
        }
    }
