using CardPlay.DemoPack.Games.FortyThievesVariants;
using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>A game called <em>Forty Thieves (triple line version)</em>.</summary>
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
            // An empty column can only be filled from the waste, and only after the stock is used
            // up.
            return base.AllowedToBuildEmptyTableau(action) && this["stock"].IsEmpty && action.SourcePile.Name == "waste";
        }

        /// <inheritdoc />
        override protected void OnTransactionEnding()
        {
            // While the stock lasts, emptied columns are refilled from it at the end of each move.
            this.FillEmptyPilesMatching("tableau.*", this["stock"]);
        }
    }
}
