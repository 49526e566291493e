/*
 * Defines a Forty Thieves variant whose tableaus each start with two face-down cards under two
 * face-up cards and build down in alternating colors. Each transaction ends by turning up any
 * face-down top card left on a tableau.
 */
namespace CardPlay.DemoPack.Games.FortyThievesVariants {
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Actions;

    [Game("e9db49f1-0042-4a8e-b785-3acbdb9dfdb1", FortyThieves.FamilyName, 2, LevelOfSkill.ChanceOnly, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class NumberTen : FortyThieves {
        public NumberTen() {
			TableauDealFormat = "2 down;2 up";
            TableauBuildSequence = CardFaceSequence.AlternatingColorDescendingRank;
        }

        /// <summary>
        /// The pickup check is handed to the action together with TableauBuildSequence, so a
        /// subclass that changes the sequence, such as Lucas with same suit, also changes what may
        /// be picked up.
        /// </summary>
        protected override bool AllowedToPickupAtTableau(RemovePileAction action) {
            return action.IsActingOnFaceUpTopPileInSequence(TableauBuildSequence);
        }

        protected override void OnTransactionEnding() {
            // This runs when a transaction ends, after its moves, so a face-down card uncovered by
            // a move is flipped face up.
            this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
        }
    }
}
