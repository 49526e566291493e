using System;
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using static CardPlay.Model.GameModel.Presentation.PresentationExtensions;

namespace CardPlay.DemoPack.Games.FortyThievesVariants
{
    /// <summary>
    /// Tableaux are built two up and two down; alternating red/black; none is moved
    /// with the exception of the top card.  Spaces may not be filled.
    /// Foundations start with one empty; build up alternating red/black.
    /// The game is won when all cards are one the foundations.
    /// </summary>
    /// <remarks>
    /// This variant description is from http://www.pagat.com/patience/red_and_black.html.
    /// </remarks>
    [Game("e49bfb4f-86b4-4a9a-bfa3-8f96b33f31b8", FortyThieves.FamilyName, 2, LevelOfSkill.MostlySkill, LevelOfDifficulty.Hard, DurationOfPlay.MoreThan10Minutes)]
    public class RedAndBlack : NumberTen
    {
        public RedAndBlack()
        {
            // Eight tableaus dealt face-up, with the foundations dealt as part of setup.
            TotalTableaus = 8;
            TableauDealFormat = "up";
            DealFoundationsInSetup = true;
        }

        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var metrics = presentation.Metrics;
            // A three-by-two grid filled in row order: stock, spacer, foundations, then waste,
            // spacer, tableaus. Changing the add order moves the piles to other cells.
            var layout = new GridLayout
                {
                    Columns = 3,
                    Rows = 2,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    VerticalContentAlignment = VerticalAlignment.Top
                };

            layout.Add(presentation.CreatePileVisual("stock", CreateStockStyle(metrics)));
            layout.Add(presentation.CreateMinimalSpacer());

            var foundations = presentation.CreateRowLayout(HorizontalAlignment.Right);

            // One visual per pile named "foundation.*", in the order PilesNamed returns them.
            foreach (var foundationName in PilesNamed("foundation.*").Select(pile => pile.Name))
            {
                foundations.Add(presentation.CreatePileVisual(foundationName, StandardStyles.Foundation));
            }

            layout.Add(foundations);
            layout.Add(presentation.CreatePileVisual("waste", presentation.StyleForWaste()));
            layout.Add(presentation.CreateMinimalSpacer());

            var tableaus = presentation.CreateRowLayout(HorizontalAlignment.Right);

            foreach (var tableau in PilesNamed("tableau.*"))
            {
                tableaus.Add(presentation.CreatePileVisual(tableau.Name, StandardStyles.Tableau));
            }

            layout.Add(tableaus);

            return layout;
        }

        /// <summary>
        /// Only the top card of a tableau may be moved.
        /// </summary>
        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            return action.IsActingOnFaceUpTopCard();
        }

        //  Determine whether a card is allowed to build on a foundation.
        protected override bool AllowedToBuildFoundation(MovePileAction action)
        {
            // A foundation takes one card at a time, alternating colour and rising in rank, and no
            // more than a suit's worth of ranks. For example, with 13 ranks a pile holding 13
            // cards refuses any further card.
            return (action.TargetPile.Count < CardFace.RanksPerSuit)
                && action.IsMovingSingleCard()
                && action.IsBuildingAlternatingColorAscendingRank();
        }
    }
}
