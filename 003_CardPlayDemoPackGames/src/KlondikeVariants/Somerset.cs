/*
 * A Klondike variant with no additional piles, a centred foundation row, ten tableaus dealt
 * entirely face up and a single deal.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Layout;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    [Game("c863648b-4430-4855-b7cc-8ef97c9bed1d", Klondike.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Somerset : Klondike
    {
        public Somerset()
        {
            NamesOfAdditionalPiles.Clear();
            FoundationRowAlignment = HorizontalAlignment.Center;
            TotalTableaus = 10;
            MaximumDeals = 1;
        }

        protected override void PrepareDealScript(DealScript script)
        {
            DealToTableau(script, CardOrientation.FaceUp);
        }

        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // Pickups from a tableau are limited to what IsActingOnFaceUpTopCard accepts.
            return action.IsActingOnFaceUpTopCard();
        }

        protected override bool AllowedToBuildEmptyTableau(MovePileAction action)
        {
            // An empty tableau takes any pile except one whose bottom card has the foundation base
            // rank.
            return !(action.PileBeingMoved.BottomCard.Rank == FoundationBaseRank);
        }
    }
}
