/*
 * Makes a Klondike variant with a single deal, tableau builds in descending rank on a different
 * suit, and a limit on what may be moved onto an empty tableau.
 */
namespace CardPlay.DemoPack.Games.KlondikeVariants {
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Actions;

    [Game("14a78e88-40da-4bdc-a505-ac718c764374", Klondike.FamilyName, 1, LevelOfSkill.ChanceOnly, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class ThumbAndPouch : Klondike {
        public ThumbAndPouch() {
            MaximumDeals = 1;
            TableauBuildSequence = CardFaceSequence.DifferentSuitDescendingRank;
        }

        /// <summary>
        /// A sequence may go to an empty tableau only when its bottom card is not of the foundation
        /// base rank.
        /// </summary>
        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
          => action.PileBeingMoved.BottomCard.Rank != FoundationBaseRank;
    }
}
