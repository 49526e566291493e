/*
 * Sets up a pairing game with eight tableaux and four reserves in a single row, and builds its own
 * deal sequence in place of the shared deal script. Each tableau receives six face-up cards of
 * distinct ranks, then each reserve receives one face-up card. The game is over when no pair
 * remains among the non-empty tableau and reserve piles.
 */
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.PairingVariants
{
    /// <summary>A game called <em>Nestor</em>.</summary>
    [Game("fd7b3c05-ca4b-4d07-85e1-363b7e46b497", PairingStyleGame.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Nestor : PairingStyleGame
    {
        /// <summary></summary>
        public Nestor()
        {
            TotalTableaus          = 8;
            TotalReserves          = 4;
            TotalReserveRows       = 1;
            // Has to come after TotalReserves is set, since NamesOfReserves takes that many
            // standard names.
            NamesOfAdditionalPiles.AddRange(NamesOfReserves);
        }

        /// <inheritdoc />
        public override ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var traits = new VisualTraits { Arrangement = CardArrangement.StackTopToBottom, ContentFit = ContentFit.FitHeight };
            var game = presentation.CreateColumnLayout(VerticalAlignment.Center);

            // Four reserves over one row gives four per row, and each row takes the next slice of
            // reserve names.
            var reservesPerRow = TotalReserves / TotalReserveRows;
            for (var row = 0; row < TotalReserveRows; ++row)
            {
                var rowLayout = presentation.CreateRowLayout(HorizontalAlignment.Center);
                game.Add(rowLayout);
                rowLayout.HorizontalContentAlignment = HorizontalAlignment.Left;
                presentation.AddPiles(rowLayout, NamesOfReserves.Skip(row * reservesPerRow).Take(reservesPerRow), traits);
            }

            var layoutTableauRow = presentation.CreateRowLayout(HorizontalAlignment.Center);
            game.Add(layoutTableauRow);
            presentation.AddPiles(layoutTableauRow, NamesOfTableaus, traits);

            return game;
        }

        /// <inheritdoc />
        protected override bool IsOver => !SetHasPair(this.NonEmptyPilesNamed("tableau.*|reserve.*"));

        /// <inheritdoc />
        override protected IDealAction CreateDealScript()
        {
            var script = new DealSequence();

            // The filter skips any card whose rank the target tableau already holds, so no tableau
            // starts with a pair inside it.
            foreach (var target in PilesNamed("tableau.*"))
                script.Add(new DealCardAction(target.Name, face => !target.Contains(face.Rank))
                {
                    Orientation = CardOrientation.FaceUp, Repeat = 6
                });

            // Each reserve gets a single face-up card after all tableaux are dealt.
            foreach (var dealAction in NamesOfReserves.Select(name => new DealCardAction(name) { Orientation = CardOrientation.FaceUp }))
                script.Add(dealAction);

            return script;
        }

        /// <inheritdoc />
        override protected void PrepareDealScript(DealScript script) { }

        protected int TotalReserves { get; set; }

        protected int TotalReserveRows { get; set; }

        /// <summary>
        /// Take is deferred, so the names reflect whatever TotalReserves holds when this is
        /// enumerated.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<string> NamesOfReserves => StandardPileNames.Reserves.Take(TotalReserves);
    }
}
