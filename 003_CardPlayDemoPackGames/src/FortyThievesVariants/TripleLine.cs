/*
 * Extends NumberTen to twelve tableaux of three face-up cards with two deals, and refills every
 * empty tableau from the stock after each transaction.
 */
using CardPlay.DemoPack.Games.FortyThievesVariants;
using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>A game called <em>Forty Thieves (triple line version)</em>.</summary>
    [Game("25ae46f1-ba2e-4582-8af9-1acd543e013c", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class TripleLine : NumberTen
    {
        /// <summary></summary>
        public TripleLine()
        {
            TotalTableaus    = 12;
            TableauDealFormat = "3 up";
            MaximumDeals     = 2;
        }

        /// <inheritdoc />
        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // Because emptied tableaux are refilled from the stock, a move into an empty tableau
            // is allowed only once the stock is empty, and then only from the waste.
            return base.AllowedToBuildEmptyTableau(action) && this["stock"].IsEmpty && action.SourcePile.Name == "waste";
        }

        /// <inheritdoc />
        override protected void OnTransactionEnding()
        {
            this.FillEmptyPilesMatching("tableau.*", this["stock"]);
        }
    }
}
