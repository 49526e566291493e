/*
 * An Osmosis variant with up to three deals of one card each and no tableaus. It adds a further
 * condition for building onto the next foundation.
 */
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;

namespace CardPlay.DemoPack.Games
{
    [Game("d29ddabc-7538-4c9a-8b86-e585b85bba86", "Osmosis", 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Bridesmaids : Osmosis
    {
        public Bridesmaids()
        {
            MaximumDeals = 3;
            CardsPerDeal = 1;
            TotalTableaus = 0;
        }

        protected override bool IsBuildAllowedOnAdjacentFoundation(MovePileAction action, CardPile precedingFoundation)
        {
            // The base rule must pass and the colours must differ: a moved pile whose bottom card
            // is red cannot go beside a foundation whose bottom card is red.
            return base.IsBuildAllowedOnAdjacentFoundation(action, precedingFoundation) &&
                   !(action.PileBeingMoved.BottomCard.Face.Suit.Color() == precedingFoundation.BottomCard.Face.Suit.Color());
        }
   }
}
