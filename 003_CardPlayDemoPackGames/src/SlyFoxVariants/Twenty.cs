/*
 * Starts the first four foundations on aces and the next four on kings, gives each tableau one
 * face-up card and leaves the rest face down on the deal target. Clicking the top of that pile
 * yields a deal-out action unless ManualDeal is set. Empty tableaus are refilled from the stock as
 * each transaction ends.
 */
using System.Linq;
using CardPlay.Model;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

namespace CardPlay.DemoPack.Games.SlyFoxVariants
{
    [Game("ae6b4980-5324-48c3-b105-e9d4ae3cb0a4", TwentyBase.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Twenty : TwentyBase
    {
        /// <summary>
        /// When true, QueryActionAt leaves the deal target to the base rules instead of offering
        /// the deal-out action.
        /// </summary>
        protected bool ManualDeal { get; set; }

        protected override void PrepareStockPresentation(IPresentationContext presentation, SideBySideLayout stockWasteColumn)
        {
            var visualTraits = presentation.StyleForStock(this);
            visualTraits.EmptyCue = () => EmptyPileCue.None;
            stockWasteColumn.Add(presentation.CreatePileVisual(NameOfDealTarget, visualTraits));
        }

        protected override void PrepareDealScript(DealScript script)
        {
            script.DealAcesTo(StandardPileNames.Foundations.Take(4), CardOrientation.FaceUp);
            script.DealRankTo(StandardPileNames.Foundations.Skip(4).Take(4), Rank.King, CardOrientation.FaceUp);
            script.DealToEach(NamesOfTableaus, "up");
            script.DealRemainingFaceDownTo(NameOfDealTarget);
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            return true;
        }

        protected override IAction QueryActionAt(PartLocation location)
        {
            if (location.Matches(NameOfDealTarget) && !ManualDeal)
            {
                var pile = this[NameOfDealTarget];
                // Only the pile's top card triggers the deal; an empty pile or a click lower in
                // the pile gives no action.
                if (pile.IsEmpty || location != pile.Top)
                {
                    return null;
                }

                return new DealOutTableauAction(this, location);
            }

            return base.QueryActionAt(location);
        }

        protected override void OnTransactionEnding()
        {
            this.FillFromStockEmptyPilesMatching("tableau.*");
        }
   }
}
