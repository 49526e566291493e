/*
 * Runs a two-deck game that builds eight foundations out of eight tableau columns. Four
 * foundations are styled from Ace and four from King. Each column gets one card, the rest go face
 * down to a stock, and the stock can be dealt out twice. Columns never accept moves; a card can be
 * lifted when it is the face-up top card or when the slot above it is flagged as a gap. Lifting a
 * buried card shifts the flags in _isTableauGap so StackTableau draws a space, and undo restores
 * them. A redeal collects the columns into the stock, clears every gap and deals again.
 */
using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack.Games.CongressVariants
{
    /// <summary>A game called <em>Babette</em>.</summary>
    [Game("1ff74d1f-8749-49ea-bc06-5ce8f9d835e6", Congress.FamilyName, 2, LevelOfSkill.MostlyChance, LevelOfDifficulty.Medium, DurationOfPlay.Within5To10Minutes)]
    public class Babette : StandardCardGame
    {
        const int TableauColumns = 8;

        /// <summary></summary>
        public Babette()
        {
            NamesOfAdditionalPiles.Add("stock");

            MaximumDeals = 2;
            TotalDecks = 2;
            TotalTableaus = TableauColumns;
            TotalFoundations = 8;
        }

        /// <inheritdoc />
        override public ILayoutSite CreatePresentation(IPresentationContext presentation)
        {
            var foundations = presentation.CreateRowLayout(HorizontalAlignment.Center);

            // The first four foundations are styled as repeated-rank piles starting at Ace, the
            // last four as starting at King.
            presentation.AddPiles(foundations, PilesNamed(NamesOfFoundations.Take(4)).Select(pile => pile.Name),
                presentation.StyleForRepeatedRankFoundation(this, Rank.Ace, 1));
            presentation.AddPiles(foundations, PilesNamed(NamesOfFoundations.Skip(4)).Select(pile => pile.Name),
                presentation.StyleForRepeatedRankFoundation(this, Rank.King, 1));

            var tableaux = presentation.CreateRowLayout(HorizontalAlignment.Center);

            var traits        = StandardStyles.Tableau;
            // Empty columns show no cue, and card positions come from StackTableau so that
            // recorded gaps are drawn.
            traits.EmptyCue   = null;
            traits.Arrangement = StackTableau;
            presentation.AddPiles(tableaux, NamesOfTableaus, traits);

            // In the two-by-two grid the stock sits beside the foundation row, and the spacer puts
            // the tableau row directly beneath the foundations.
            var game = new GridLayout { Columns = 2, Rows = 2, HorizontalContentAlignment = HorizontalAlignment.Left };
            game.Add(presentation.CreatePileVisual("stock", presentation.StyleForStock(this)));
            game.Add(foundations);
            game.Add(presentation.CreateMinimalSpacer());
            game.Add(tableaux);

            return game;
        }

        /// <inheritdoc />
        override public RemovePileAction CreatePickupActionAt(PartLocation location)
        {
            // Empty slots and piles other than tableau or foundation give null; tableau pickups
            // use the gap-recording action so the layout follows the removal.
            if (CardAt(location) != null)
            {
                if (location.Matches("tableau.*"))
                    return new RemoveTableauCardAndRecordGapAction(this, location);

                if (location.Matches("foundation.*"))
                    return new RemovePileAction(this, location, 1);
            }

            return null;
        }

        /// <inheritdoc />
        override protected void PrepareDealScript(DealScript script)
        {
            // Each tableau gets one face-up card, and every remaining card goes face down to the
            // stock.
            script.DealToEach(NamesOfTableaus, "up");
            script.DealRemainingFaceDownTo("stock");
        }

        /// <inheritdoc />
        override protected void OverridePlayingRules(PlayingRules playingRules)
        {
            playingRules.At("tableau.*").Permit<MovePileAction>().Never();

            // A foundation's top card may be lifted only if the pile holds more than one card and
            // FindReversalCandidateFor finds an opposite foundation that can take it.
            playingRules.At("foundation.*").Permit<RemovePileAction>().When(action =>
                action.SourcePile.Count > 1 && action.IsActingOnTopCard() && FindReversalCandidateFor(action.SourcePile) != null);
        }

        /// <inheritdoc />
        override protected bool AllowedToBuildFoundation(MovePileAction action)
        {
            return action.IsBuildingTwoDeckFoundation();
        }

        /// <inheritdoc />
        override protected bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            // A buried card can be taken when the slot just above it is flagged as a gap, so
            // nothing is drawn directly on it.
            return action.IsActingOnFaceUpTopCard() || _isTableauGap[IndexOfTableau(action.SourcePile), action.Location.Index + 1];
        }

        /// <inheritdoc />
        override protected IAction QueryActionAt(PartLocation location)
        {
            if (location.Matches("stock"))
            {
                // A non-empty stock responds only at its top card, which deals it out to the
                // tableaux.
                if (!this["stock"].IsEmpty)
                    return location == this["stock"].Top ? new DealOutTableauAction(this, location) : null;

                if (!IsRedealPossible)
                    return null;

                // Seeded at -1, this gives the index of the top card once every tableau card is
                // collected into the stock: with 20 cards in the tableaux it is 19.
                var blankStockIndex = PilesNamed("tableau.*").Aggregate(-1, 
                    (result, pile) => result + pile.Count);

                // Collection has to come before the deal, and the gaps are reset so the fresh deal
                // is not drawn with spacing from the previous one.
                return new ComplexAction
                {
                    new CollectTableauAction(this, location),
                    new IncrementDealCountAction(this),
                    new ResetTableauGapsAction(this),
                    new DealOutTableauAction(this, new PartLocation("stock", blankStockIndex))
                };
            }

            return base.QueryActionAt(location);
        }

        CardPile FindReversalCandidateFor(CardPile sourcePile)
        {
            if (!sourcePile.Location.Matches("foundation.*") || sourcePile.Count <= 1)
                return null;

            // Foundations 5 to 8 are matched against the four starting at 1, and foundations 1 to
            // 4 against the four starting at 5.
            var oppositePattern = StandardPileNames.RangePatternForFoundations(
                StandardPileNames.GetOrdinal(sourcePile) > 4 ? 1 : 5, 4);

            // An empty opposite foundation qualifies only when the source holds a full
            // RanksPerSuit cards. Otherwise the opposite top card must be the same suit as the
            // source top and adjacent in rank.
            return PilesNamed(oppositePattern).FirstOrDefault(targetPile =>
                (targetPile.IsEmpty && sourcePile.Count == CardFace.RanksPerSuit)
             || (!targetPile.IsEmpty && CardFaceSequence.SameSuitAdjacentRank.IsSatisfiedBy(sourcePile.TopCard, targetPile.TopCard)));
        }

        Size[] StackTableau(CardPile pile, LayoutMetrics metrics)
        {
            // Each entry is a card's offset from the pile origin. The first card stays at zero,
            // and a pile with no name gets all zeros.
            var result = new Size[pile.Count];
            if (string.IsNullOrEmpty(pile.Name))
                return result;

            var index = IndexOfTableau(pile);
            for (int ordinal = 1; ordinal < pile.Count; ++ordinal)
            {
                // With only ordinal 2 flagged, card 1 sits one face-up offset down, and card 2
                // sits a further card height plus MinSpacingDown below it.
                int spacing = _isTableauGap[index, ordinal] ? metrics.MinSpacingDown + metrics.CardSize.Height
                                                            : metrics.StackingOffsetOnFaceUpCard.Height;

                result[ordinal] = result[ordinal - 1] + new Size(0, spacing);
            }
            return result;
        }

        static int IndexOfTableau(CardPile pile)
        {
            // Turns pile ordinals 1 to 8 into column indexes 0 to 7; for example, ordinal 3 gives
            // 2.
            return (StandardPileNames.GetOrdinal(pile) - 1) % TableauColumns;
        }

        /// <summary>
        /// Swaps the game's gap flags with an array it holds, which starts all false. The first
        /// Execute clears every gap, and a second swap puts the old flags back, so Reverse simply
        /// calls Execute.
        /// </summary>
        class ResetTableauGapsAction : IAction
        {
            readonly Babette _game;
            bool[,] _resetState = new bool[TableauColumns, CardFace.RanksPerSuit];

            public ResetTableauGapsAction(Babette game)
            {
                _game = game;
            }

            public void Execute()
            {
                var oldState = _game._isTableauGap;
                _game._isTableauGap = _resetState;
                _resetState = oldState;
            }

            public void Reverse()
            {
                Execute();
            }
        }

        class RemoveTableauCardAndRecordGapAction : RemovePileAction
        {
            readonly Babette _game;
            readonly bool    _isTopCard;
            readonly Point   _gapRef;

            public RemoveTableauCardAndRecordGapAction(Babette game, PartLocation location) : base(game, location, 1)
            {
                var pile = game.PileAt(location);

                _game    = game;
                // Taken at construction, while the pile still holds the card being removed.
                _isTopCard = location.Index == pile.TopIndex;
                _gapRef  = new Point(IndexOfTableau(pile), location.Index);
            }

            protected override void OnExecute()
            {
                base.OnExecute();

                // Only a buried card has cards above it whose gap flags must move down one place
                // along with them.
                if (!_isTopCard)
                {
                    for (int ordinal = _gapRef.Y + 1; ordinal < (CardFace.RanksPerSuit - 1); ++ordinal) // Mark cards above index as one space further down.
                        _game._isTableauGap[_gapRef.X, ordinal] = _game._isTableauGap[_gapRef.X, ordinal + 1];
                }
                // The card that now sits at the removed index is drawn after a gap.
                _game._isTableauGap[_gapRef.X, _gapRef.Y] = true;
            }

            protected override void OnReverse()
            {
                if (!_isTopCard)
                {
                    for (int ordinal = CardFace.RanksPerSuit - 1; ordinal > _gapRef.Y;  --ordinal) // Undo what we did in OnExecute.
                        _game._isTableauGap[_gapRef.X, ordinal] = _game._isTableauGap[_gapRef.X, ordinal - 1];
                }
                // The flags are restored before the base action puts the card back.
                _game._isTableauGap[_gapRef.X, _gapRef.Y] = false;

                base.OnReverse();
            }
        }

        /// <summary>
        /// Indexed by column, then card index. True means the card at that index is drawn a full
        /// card height below the previous one.
        /// </summary>
        bool[,] _isTableauGap = new bool[TableauColumns, CardFace.RanksPerSuit];
    }
}
