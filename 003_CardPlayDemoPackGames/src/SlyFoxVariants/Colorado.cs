/*
 * A Twenty variant that turns off click-to-deal and lays the leftover cards face up on the deal
 * target. Non-empty tableaus can grow only from that pile.
 */
using CardPlay.Model;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.SlyFoxVariants
{
    [Game("7b592422-8913-49ec-9c61-cfb85ff3fb4b", TwentyBase.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Colorado : Twenty
    {
        public Colorado()
        {
            ManualDeal = true;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            // This script replaces Twenty's, so no aces or kings are placed on the foundations.
            script.DealToEach(NamesOfTableaus, "up");
            script.DealRemainingFaceUpTo(NameOfDealTarget);
        }

        protected override bool AllowedToBuildNonEmptyTableau(MovePileAction action)
        {
            return action.SourcePile.Location.Path == NameOfDealTarget;
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // No move can build on an empty tableau; the inherited end-of-transaction refill from
            // the stock fills it instead.
            return false;
        }
   }
}
