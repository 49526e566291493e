/*
 * Plays Sly Fox. Aces go to foundations 1–4, kings to 5–8, each tableau gets face-up cards, twenty
 * face-up cards go to the deal target, and the rest form the stock. IsTableauDirty marks a batch
 * in progress: the first move onto a tableau sets it, and OnTransactionEnding clears it once the
 * deal target is empty. While the flag is set, foundation builds wait for the deal target to empty
 * and tableau refills from the stock are held back. Each flag change runs as a DelegatingAction
 * whose OnReverse restores the previous value.
 */
using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;
using System.ComponentModel.Composition;

namespace CardPlay.DemoPack.Games.SlyFoxVariants
{
    [Game("1f39ea62-d9c8-476b-9f98-d65b478ca470", TwentyBase.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class SlyFox : TwentyBase
    {
        public SlyFox()
        {
            // AugmentMovePileAction is registered as PreprocessAction. Its wrapped result carries
            // the step that sets IsTableauDirty.
            PreprocessAction = AugmentMovePileAction;
        }

        protected override void PrepareStockPresentation(IPresentationContext presentation, SideBySideLayout stockWasteColumn)
        {
            VisualTraits stockStyle = presentation.StyleForStock(this);
            // An empty stock always shows a plain card site. The deal target instead cues Redeal
            // while the stock still holds cards.
            stockStyle.EmptyCue = () => EmptyPileCue.CardSite;

            VisualTraits wasteStyle = new VisualTraits
            {
                Arrangement = CardArrangement.StackTower,
                ContentFit  = ContentFit.Ignore,
                EmptyCue    = () => this["stock"].IsEmpty ? EmptyPileCue.CardSite : EmptyPileCue.Redeal
            };

            stockWasteColumn.Add(presentation.CreatePileVisual("stock", stockStyle));
            stockWasteColumn.Add(presentation.CreatePileVisual(this.NameOfDealTarget, wasteStyle));
        }

        protected override void PrepareDealScript(DealScript script)
        {
            // Foundations 1–4 take aces and 5–8 take kings. This matches the Ace and King columns
            // that TwentyBase lays out in groups of SuitsPerDeck.
            script.DealAcesTo(StandardPileNames.Foundations.Take(4), CardOrientation.FaceUp);
            script.DealRankTo(StandardPileNames.Foundations.Skip(4).Take(4), Rank.King, CardOrientation.FaceUp);

            script.DealToEach(NamesOfTableaus, "up");
            script.Deal("20 up").To(NameOfDealTarget);
            script.DealRemainingFaceDownTo("stock");
        }

        protected override void OverridePlayingRules(PlayingRules playingRules)
        {
            // override rule: only allow dealing from stock when the waste is empty
            playingRules.At("stock").ConditionallyPermit<DealAction>(action => this[NameOfDealTarget].IsEmpty);

            // override rule: only allow cards from waste to tableau, regardless of whether the normal source is permitted
            playingRules.At("tableau.*").ConditionallyPermit<MovePileAction>(action => action.SourcePile.Location.Matches(NameOfDealTarget));
        }

        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            // During a batch, foundation builds are held until the deal target is empty. Outside a
            // batch, only the base two-deck rule applies.
            return (!IsTableauDirty || this[NameOfDealTarget].IsEmpty) && base.AllowedToBuildFoundation(action);
        }

        protected override IAction QueryActionAt(PartLocation location)
        {
            // Only the stock is handled here. It yields a DealAction to the deal target, or null
            // if the index is negative, the deal target is missing, or Regulations refuses the
            // action.
            if (location.Path != "stock") return base.QueryActionAt(location);

            var waste = this[NameOfDealTarget]; if (location.Index < 0 || waste == null) return null;

            GameAction action = new DealAction(this, location, waste.Location);
            if (!Regulations.Permit(action)) return null;

            return action;
        }

        protected override void OnTransactionEnding()
        {
            // The placing of a batch ends once the waste is empty.
            if (IsTableauDirty && this[NameOfDealTarget].IsEmpty)
                Execute(new DelegatingAction { OnExecute = () => IsTableauDirty = false, OnReverse = () => IsTableauDirty = true });
            // Empty tableaus are refilled from the stock only when no batch is open, including a
            // batch that was just closed above.
            if (!IsTableauDirty)
                this.FillFromStockEmptyPilesMatching("tableau.*");
        }

        protected bool IsTableauDirty
        {
            get;
            set;
        }

        IAction AugmentMovePileAction(IAction action)
        {
            // While a batch is open, actions pass through unchanged, so the flag step is added
            // only to the first tableau move of a batch.
            if (IsTableauDirty)
                return action;

            var movePileAction = action as MovePileAction;
            if (movePileAction == null) return action;

            if (!movePileAction.TargetPile.Location.Matches("tableau.*"))
                return action;

            // The move and a flag step are wrapped in one ComplexAction. The DelegatingAction's
            // OnReverse clears the flag again when that step is reversed.
            var complexAction = new ComplexAction();
            complexAction.Add(action);
            complexAction.Add(new DelegatingAction {
                OnExecute = () => IsTableauDirty = true,
                OnReverse = () => IsTableauDirty = false
            });

            return complexAction;
        }
    }
}
