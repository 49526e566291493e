/*
 * Changes AgnesSorel to a single deal over seven tableaux built down in alternating colours.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    /// <summary>A game called <em>Easthaven</em>.</summary>
    [Game("0f5a5f9b-9454-4149-afb5-4622746be9c9", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Easthaven : AgnesSorel
    {
        /// <summary></summary>
        public Easthaven()
        {
            MaximumDeals             = 1;
            TotalTableaus            = 7;
            TableauBuildSequence     = CardFaceSequence.AlternatingColorDescendingRank;
        }

        /// <inheritdoc />
        protected override void PrepareDealScript(DealScript script)
        {
            // Each tableau gets two face-down cards and then one face-up card; the rest go face
            // down to the stock.
            script.DealToEach(NamesOfTableaus, "down;down;up");
            script.DealRemainingFaceDownTo("stock");
        }

        /// <inheritdoc />
        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // Any pile may fill an empty tableau unless its bottom card has the foundation base
            // rank.
            return action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
        }
    }
}
