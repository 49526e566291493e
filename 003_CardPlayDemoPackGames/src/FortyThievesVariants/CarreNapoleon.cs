using System;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;

using static CardPlay.Model.GameModel.Presentation.PresentationExtensions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>  
    /// 40 Thieves variant with twelve face-up tableaus, foundations dealt 
    /// at the start, and at most three deals from the stock to the tableaus. 
    /// </summary>
    [Game("a756f926-56ec-4b8f-b25a-5717b2f737f7", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class CarreNapoleon : NumberTen
    {
        /// <summary>
        /// Constructs and initializes a new instance.
        /// </summary>
        public CarreNapoleon()
        {
            // MaximumDeals is set to 2 here, while the deal counter below is separately capped at
            // three tableau deals.
            MaximumDeals = 2;
            TotalTableaus = 12;
            TableauDealFormat = "up";
            DealFoundationsInSetup = true;
        }

        /// <summary>
        /// Creates an action appropriate for a card on the table (or 
        /// null if no action applies).
        /// </summary>
        /// <param name="location">Specifies the card</param>
        /// <returns>The desired action</returns>
        protected override IAction QueryActionAt(PartLocation location)
        {
            var face = CardAt(location);

            if (face == null) { return null; }

            // A deal is offered only from the top stock card, and only while fewer than three
            // tableau deals have been made; otherwise the base rules decide.
            if (location.Matches("stock") && location.Index == this["stock"].TopIndex &&
                TableauDealCount < 3) { 

                return CreateDealTableauAction(location);
            }
            return base.QueryActionAt(location);
        }

        // Counts deals from the stock to the tableaux.
        private int TableauDealCount { get; set; }

        //Creates an action that deals from stock to tableaus.
        private IAction CreateDealTableauAction(PartLocation location)
        {
            // The counter step sits inside the same compound action as the deal, so undoing the
            // deal also takes the count back.
            return new ComplexAction
            {
                new DealOutTableauAction(this, location),
                new DelegatingAction { OnExecute = () => TableauDealCount++, OnReverse = () => TableauDealCount-- }
            };
        }
    }
}
