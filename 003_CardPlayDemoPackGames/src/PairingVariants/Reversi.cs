/*
 * Plays a two-deck pairing game on a grid of 7 columns by 3 rows, where a card pairs only with a
 * same-rank card two columns away in its row. The deal leaves face-up cards in even columns,
 * face-down ones in odd columns, and the rest in the stock. A stock click turns one card onto each
 * tableau showing a face-up top, and removing a pair clears columns of that row and slides later
 * piles left by two.
 */
namespace CardPlay.DemoPack.Games.PairingVariants {
    using CardPlay.Model.ActionModel;
    using CardPlay.Model.CardModel;
    using CardPlay.Model.GameModel;
    using CardPlay.Model.GameModel.Actions;
    using CardPlay.Model.GameModel.Presentation;
    using CardPlay.Model.Layout;
    using CardPlay.Model.Primitives;
    using System.Collections.Generic;
    using System.Linq;

    [Game("c208f48a-a5ae-42fc-b27c-a2c4a3afad50", PairingStyleGame.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class Reversi : SpatialPairingStyleGame {
        public Reversi() {
            TotalDecks = 2;
            TableauColumns = 7;
            TableauRows = 3;
        }

        /// <summary>
        /// DiscardablePairs is re-enumerated on every read, so this checks the current board.
        /// </summary>
        protected override bool IsOver { get { return this["stock"].IsEmpty && !DiscardablePairs.Any(); } }

        protected override void PrepareDealScript(DealScript script) {
            // Row by row, columns 0, 2, 4 and 6 get a face-up card and columns 1, 3 and 5 a
            // face-down one, matching the columns DiscardablePairs compares.
            for (int row = 0; row < TableauRows; ++row) {
                for (int col = 0; col < TableauColumns; ++col) {
                    script.Deal(col % 2 == 0 ? "up" : "down").To(TableauNameAt(col, row));
                }
            }
            script.DealRemainingFaceDownTo("stock");
        }

        protected override void OverridePlayingRules(PlayingRules playingRules)
          => playingRules.Revert<FlipCardAction>();

        protected override IAction CreateDealAction() {
            if (this["stock"].IsEmpty)
                return null;
            var location = this["stock"].Top;

            var action = new ComplexAction();
            // Stock cards are taken from the top down, one per tableau whose top is face-up;
            // TakeWhile stops once the index drops below 0, so with three stock cards and five
            // such tableaus only the first three receive a card.
            foreach (CardPile pile in (from p in PilesNamed("tableau.*") where !p.IsEmpty && p.TopCard.IsFaceUp select p).TakeWhile(_ => location.Index >= 0)) {
                action.Add(new FlipCardAction(this, location));
                action.Add(new MoveCardAction(this, location, new PartLocation(pile.Name, pile.Count)));
                // Stepping the index down makes the next flip and move address the card beneath.
                --location.Index;
            }
            return action;
        }

        /// <summary>
        /// The seed tableau.22 (row 3, past the last pile) has a higher ordinal than any real
        /// tableau, so the aggregate always yields a selected location.
        /// </summary>
        protected override IAction CreateRemoveSelectionAction() {
            // For a spatial pairing game we remove the card closest to the upper left.
            var location = Selection.Aggregate(new PartLocation(TableauNameAt(0, TableauRows)),
                                (a, b) => StandardPileNames.GetOrdinal(a) < StandardPileNames.GetOrdinal(b) ? a : b);
            Point origin = PointFromTableauLocation(location);

            var leftOnBoard = (from n in Enumerable.Range(0, TableauColumns) select this[TableauNameAt(n, origin.Y)]).ToArray();
            // Example: a pair in columns 0 and 2 with column 3 empty removes columns 0, 1 and 2
            // and moves nothing.
            if (origin.X == 0 && leftOnBoard[3].IsEmpty) {
                // Since it's on the left edge and column 4 is empty, remove the first three columns.
                return new ComplexAction(from pile in leftOnBoard.Skip(origin.X).Take(3)
                                         select new RemovePileAction(this, pile.Bottom));
            }
            // Otherwise removal starts one column right of the leftmost selected card: for a pair
            // in columns 2 and 4, columns 3 and 4 are removed.
            origin.X += 1;

            var action = new ComplexAction(from pile in leftOnBoard.Skip(origin.X).Take(2)
                                           select new RemovePileAction(this, pile.Bottom));

            // Each later pile moves two columns left into the emptied spot, stopping at the first
            // empty pile; here column 5 moves to 3 and 6 to 4.
            for (int n = origin.X + 2; n < TableauColumns; ++n) {
                if (leftOnBoard[n].IsEmpty)
                    break;
                action.Add(new MovePileAction(this, leftOnBoard[n].Bottom, leftOnBoard[n - 2].Bottom));
            }

            return action;
        }

        protected override IEnumerable<PartLocation[]> DiscardablePairs {
            get {
                for (int y = 0; y < TableauRows; ++y) {
                    CardPile leftPile = PileAt(new PartLocation(TableauNameAt(0, y)));
                    // With seven columns x takes 2, 4 and 6, so the compared pairs are columns 0
                    // and 2, 2 and 4, and 4 and 6; odd columns are never compared.
                    for (int x = 2; x < TableauColumns; x += 2) {
                        CardPile rightPile = PileAt(new PartLocation(TableauNameAt(x, y)));
                        if (!leftPile.IsEmpty && !rightPile.IsEmpty && leftPile.TopCard.Rank == rightPile.TopCard.Rank)
                            yield return new[] { leftPile.Top, rightPile.Top };
                        // Next iteration will consider the current right pile as the left pile in the pair, skipping a column.
                        leftPile = rightPile;
                    }
                }
            }
        }
    }
}
