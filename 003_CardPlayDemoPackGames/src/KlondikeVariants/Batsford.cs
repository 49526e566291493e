/*
 * Sets up a two-deck, single-deal Klondike with eight foundations and ten tableaux, plus a reserve
 * pile drawn to the left of the tableau row.
 */
using System.Linq;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.KlondikeVariants
{
    /// <summary>A game called <em>Batsford</em>.</summary>
    [Game("f6c8d53e-a6d9-4652-9a5f-66214397d3fa", Klondike.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Batsford : Klondike
    {
        /// <summary></summary>
        public Batsford()
        {
            NamesOfAdditionalPiles.Add("reserve");

            MaximumDeals    = 1;
            TotalDecks      = 2;
            TotalFoundations = 8;
            TotalTableaus    = 10;
        }

        /// <inheritdoc />
        override protected ILayoutSite CreateTableauPresentation(IPresentationContext presentation)
        {
            var row = presentation.CreateRowLayout(HorizontalAlignment.Center);

            // The reserve shows an outline when empty, stacks its cards square and fits to the row
            // height.
            var traits = new VisualTraits
            {
                EmptyCue        = () => EmptyPileCue.Outlined,
                Arrangement     = CardArrangement.StackSquare,
                ContentFit      = ContentFit.FitHeight
            };
            row.Add(presentation.CreatePileVisual("reserve", traits));
            row.Add(base.CreateTableauPresentation(presentation));
            return row;
        }

        /// <inheritdoc />
        override protected void OverridePlayingRules(PlayingRules playingRules)
        {
            // The reserve accepts single Kings, at most three. With two already there a third is
            // allowed and a fourth refused, and none are taken while any tableau is empty.
            playingRules.At("reserve").Permit<MovePileAction>().When(action =>
                action.TargetPile.Count < 3 && action.IsMovingSingleCard() // Only three cards max, each being a single card.
             && action.PileBeingMoved.BottomCard.Rank == Rank.King && !action.CardGame.AnyEmptyPilesNamed("tableau.*"));
        }
    }
}
