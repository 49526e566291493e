using System.Collections.Generic;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

using static CardPlay.Model.GameModel.Presentation.PresentationExtensions;

namespace CardPlay.DemoPack.Games.PairingVariants
{
    [Game("31530f61-238e-4acc-b75a-7f4d26234209", PairingStyleGame.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Wish : PairingStyleGame
    {
        public Wish()
        {
            TotalTableaus = 8;
        }
        #region State

        // The game is over when no pair is left among the non-empty tableaus.
        protected override bool IsOver
        {
            // Only non-empty tableaus are checked; play ends when no pair is left among them.
            get { return !SetHasPair(this.NonEmptyPilesNamed("tableau.*")); }
        }
        #endregion

        #region Presentation

        //  Create a visual object to present to the user.;
        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var layout = presentation.CreateRowLayout(HorizontalAlignment.Right);

            presentation.AddPiles(layout, NamesOfTableaus,
                new VisualTraits
                    {
                        Arrangement = CardArrangement.StackSquare,
                        ContentFit = ContentFit.Ignore
                    });

            return layout;
        }

        #endregion

        #region Configuration

        //  Only aces and the sevens through kings are dealt.
        protected override IEnumerable<Card> CardsInInitialDeal
        {
            get
            {
                // Deals one deck with only aces and the sevens through kings kept. The >= test
                // depends on the order of the Rank values.
                return DeckFactory.CreateStrippedDeck(face => face.Rank == Rank.Ace || face.Rank >= Rank.Seven);
            }
        }

        // Prepare to deal to the tableaux.
        protected override void PrepareDealScript(DealScript script)
        {
            // Each of the eight tableaus gets four face-up cards; nothing goes to a stock.
            script.DealToEach(NamesOfTableaus, "4 up");
        }
        #endregion
    }
}
