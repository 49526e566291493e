/*
 * Two-deck Klondike variant with eight tableaus that each start with one card, and a MaximumDeals
 * of one. Clicking the top stock card returns a DealOutTableauAction aimed at every tableau. Any
 * card except the base rank may fill an empty tableau.
 */
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    [Game("18751ae5-2c1e-4288-bc2a-b16e7b2d5253", Klondike.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Giant : Klondike
    {
        public Giant()
            : base()
        {
            MaximumDeals = 1;
            TotalDecks = 2;
            TotalFoundations = 8;
            TotalTableaus = 8;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.DealCardToEach(NamesOfTableaus);
            script.DealRemainingFaceDownTo("stock");
        }

        /// <summary>
        /// Overrides query at stock to deal out onto tableau.
        /// </summary>
        protected override IAction QueryActionAt(PartLocation location)
        {
            Card card = CardAt(location);
            if (card == null)
                return null;

            // An empty spot gets no action, and anything other than the stock's top card falls
            // back to the Klondike query.
            if (!location.Matches("stock")
            || location.Index != this["stock"].TopIndex)
                return base.QueryActionAt(location);

            return new DealOutTableauAction(this, location) { TargetPattern = "tableau.*" };
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // An empty tableau accepts any moved pile except one whose bottom card is the
            // foundation base rank.
            return action.PileBeingMoved.BottomCard.Rank != this.FoundationBaseRank;
        }
    }
}
