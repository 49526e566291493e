using System.Collections.Generic;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.PairingVariants
{
    /// <summary>
    /// Monte Carlo is a pairing game on a 5x5 array of tableaus; cards of the same rank
    /// that are adjacent horizontally, diagonally or vertically may be paired and discarded.
    /// </summary>
    [Game("e67de512-abdd-43c8-9542-c143e1341c08", PairingStyleGame.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Easy, DurationOfPlay.LessThan5Minutes)]
    public class MonteCarlo : SpatialPairingStyleGame
    {
        /// <summary>
        /// Constructs the game.
        /// </summary>
        public MonteCarlo()
        {
            // A null limit lets the gather-and-redeal run any number of times.
            MaximumDeals = null;
            TableauColumns = 5;
            TableauRows = 5;       
        }

        #region game overrides

        /// <summary>
        /// Gets whether the game is over, ie, can make no further progress.
        /// </summary>
        /// <value><c>true</c> if over, otherwise <c>false</c>.</value>
        /// <remarks>
        /// The game is over if the non-empty tableaus leave no gaps before them,
        /// the tableaus are either full or the stock is empty, and there are no discardable pairs.
        /// </remarks>
        protected override bool IsOver
        {
            get
            {
                var allTableaus = PilesNamed("tableau.*");
                int countNonEmpty = allTableaus.Count(pile => !pile.IsEmpty);
                // Counts the run of filled tableaus from the start; when it equals the total
                // filled count, the cards are packed with no gaps.
                int countFromStart = allTableaus.TakeWhile(pile => !pile.IsEmpty).Count();
                if ((countNonEmpty == countFromStart) &&
                    ((countNonEmpty == TotalTableaus) || (this["stock"].IsEmpty)))
                    return !DiscardablePairs.Any();
                else
                    return false;
            }
        }

        #endregion

        #region customize this game

        /// <summary>
        /// Prepares the deal script.
        /// </summary>
        /// <param name="script">Deal script to add to.</param>
        protected override void PrepareDealScript(DealScript script)
        {
            script.DealToEach(NamesOfTableaus, "up");
            script.DealRemainingFaceDownTo("stock");
        }

        /// <summary>
        /// Returns an enumerable of pair paths for each pair that is discardable (ie, can be aligned horizontally, diagonally or verically).
        /// </summary>
        /// <value>An enumerable collection of partial paths of cards.</value>
        protected override IEnumerable<PartLocation[]> DiscardablePairs
        {
            get
            {
                // Only left, upper-left, lower-left and up are checked; the other four directions
                // are found when the neighbor cell is scanned, so each adjacent pair is reported
                // once.
                var slopes = new Point[] { new Point(-1, 0), new Point(-1, -1), new Point(-1, 1), new Point(0, -1) };
                // Traverse the tableau row by row, left to right.
                for (int yPosition = 0; yPosition < TableauRows; yPosition++)
                    for (int xPosition = 0; xPosition < TableauColumns; xPosition++)
                    {
                        var current = PileAt(new PartLocation(TableauNameAt(xPosition, yPosition)));
                        if (current.IsEmpty)
                            continue;                                          // tableau must have card to discard

                        foreach (var slope in slopes)                          // look in each of the four directions
                        {
                            var match = new Point(xPosition + slope.X, yPosition + slope.Y); // compute the match position
                            // X can never reach TableauColumns because every slope has X of 0 or
                            // -1, so only three bounds are checked.
                            if ((match.X < 0) || (match.Y < 0) ||                          // out of bounds ...
                                (match.Y >= TableauRows))                                  // ... in any direction
                                continue;

                            var candidate = PileAt(new PartLocation(TableauNameAt(match.X, match.Y)));
                            if ((candidate.IsEmpty == false) && (candidate.TopCard.Rank == current.TopCard.Rank)) // has card of the same rank
                                yield return new PartLocation[] { candidate.Top, current.Top }; // return match to discard
                        }
                    }
            }
        }

        /// <summary>
        ///  Creates the deal action, gathering the tableau cards onto the stock and dealing out again.
        /// </summary>
        /// <returns>The deal action, if any; otherwise <c>null</c>.</returns>
        protected override IAction CreateDealAction()
        {
            // Reversed so the last tableau's card lands lowest in the stock, and the cards are
            // dealt back out in their original order.
            var tableauPilesNonEmpty = this.NonEmptyPilesNamed("tableau.*").Reverse().ToArray();
            // With every tableau filled there is no gap to close, so there is no deal.
            if (tableauPilesNonEmpty.Length == TotalTableaus)
                // All tableaux has a card
                return null;

            var complexAction = new ComplexAction();

            // Move the top card of each tableau onto the stock, face down.
            PartLocation destination = this["stock"].Top;
            foreach (var pile in tableauPilesNonEmpty)
            {
                // Each gathered card goes one place above the previous top of the stock and is
                // then turned face down.
                destination.Index++;
                complexAction.Add(new MoveCardAction(this, pile.Top, destination));
                complexAction.Add(new FlipCardAction(this, destination));
            }

            // Deal the stock out to the tableaus.
            complexAction.Add(new DealOutTableauAction(this, destination));

            return complexAction;
        }

        #endregion
    }
}
