/*
 * Congress variant whose tableaus start with four face-up cards each and build down regardless of
 * suit. Any card except the foundation base rank may fill an empty tableau, from any source. The
 * empty transaction-end override keeps Congress from refilling tableaus from the stock.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.CongressVariants
{
    [Game("1349abaa-eab2-4c52-8ff2-46c3b0d0949c", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Diplomat : Congress
    {
        public Diplomat()
            : base()
        {
            TableauBuildSequence = CardFaceSequence.AnySuitDescendingRank;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            foreach (string pileName in NamesOfTableaus)
            {
                script.Deal("4 up").To(pileName);
            }

            script.DealRemainingFaceDownTo("stock");
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            return action.PileBeingMoved.BottomCard.Rank != this.FoundationBaseRank;
        }

        protected override void OnTransactionEnding()
        {

        }
    }
}
