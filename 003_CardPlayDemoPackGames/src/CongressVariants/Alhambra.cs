/*
 * Congress variant with eight foundations, four started on aces and four on kings, a MaximumDeals
 * of three, and tableaus that build in same suit. Pickups are limited to single face-up tableau
 * cards. The move rule added here accepts foundations and a non-empty waste and refuses every
 * other target. Each transaction ends by turning up exposed tableau cards.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;

namespace CardPlay.DemoPack.Games.CongressVariants
{
    [Game("66006d01-5410-4b40-9941-adedc46bd322", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Alhambra : Congress
    {
        public Alhambra()
            : base()
        {
            VisualTraits defaultCongressTableau = StandardStyles.Tableau;
            // The style's empty cue is cleared before it becomes the default tableau style that
            // Congress.CreatePresentation uses.
            defaultCongressTableau.EmptyCue = null;
            DefaultTableauStyle = defaultCongressTableau;
            MaximumDeals = 3;
            TableauBuildSequence = CardFaceSequence.SameSuitAdjacentRank;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            // The first four foundations get aces and the next four get kings; each tableau then
            // gets three face-down cards under one face-up card.
            script.DealAcesTo(StandardPileNames.Foundations.Take(4), CardOrientation.FaceUp);
            script.DealRankTo(StandardPileNames.Foundations.Skip(4).Take(4), Rank.King, CardOrientation.FaceUp);
            foreach (string pileName in NamesOfTableaus)
            {
                script.Deal("3 down;1 up").To(pileName);
            }
            script.DealRemainingFaceDownTo("stock");
        }

        /// <summary>
        /// Only tableau cards can be moved.
        /// </summary>
        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // Both the tableau path and a face-up top card are required, so a pickup is one card
            // off a tableau.
            return action.Location.Matches("tableau.*")
                && action.IsActingOnFaceUpTopCard();
        }

        protected override void OverridePlayingRules(PlayingRules playingRules)
        {
            playingRules.Permit<MovePileAction>().When(BuildIsAllowed);
        }

        protected bool BuildIsAllowed(MovePileAction action)
        {
            PartLocation targetLocation = action.Location;
            // A waste build needs a card already there and a single card of the same suit, one
            // rank up or down; tableaus and every other target are refused.
            if (targetLocation.Matches("foundation.*"))
                return AllowedToBuildFoundation(action);
            else if (action.Location.Matches("waste"))
                return !action.TargetPile.IsEmpty
                    && action.IsBuildingSingleCardSameSuitUpOrDown();
            else
                return false;
        }

        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            // The ace-based and king-based foundations are both checked with alternateDirection
            // set.
            return action.IsBuildingTwoDeckFoundation(alternateDirection: true);
        }

        /// <summary>
        /// Flips up cards below any moved away when done.
        /// </summary>
        protected override void OnTransactionEnding()
        {
            // Overriding without calling Congress's version drops its refill of empty tableaus
            // from the stock.
            this.FlipFaceDownTopCardsInPilesMatching("tableau.*");
        }
    }
}
