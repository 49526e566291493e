/*
 * Provides shared rules for games where two face-up top cards of equal rank are removed together.
 * A click goes through ExecuteCommandAt: it toggles a location in the Selection, asks
 * IsChangeSelectionAllowedAt whether the location may join, and once IsSelectionDiscardable
 * accepts the pair runs the action from CreateRemoveSelectionAction and clears the Selection. The
 * game is complete when every pile is empty, and PercentComplete measures how many cards have
 * gone. Tableau pickups are refused, so cards leave the tableaus only through pairing.
 */
namespace CardPlay.DemoPack.Games.PairingVariants
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Model.ActionModel;
    using Model.CardModel;
    using Model.GameModel;
    using Model.GameModel.Actions;

    public abstract class PairingStyleGame : StandardCardGame
    {
        public const string FamilyName = "Pairing-style";

        protected PairingStyleGame()
        {
            MaximumDeals = 1;
            CardsPerDeal = 1;
            TotalFoundations = 0;
            TableauBuildSequence = CardFaceSequence.None;
        }

        public override bool ExecuteCommandAt(PartLocation location, bool auto)
        {
            // Clicking a location that is already selected deselects it and ends handling there.
            if (Selection.Contains(location))
            {
                Selection.Remove(location);
                return true;
            }

            if (IsChangeSelectionAllowedAt(location))
            {
                Selection.Add(location);
                if (IsSelectionDiscardable(Selection))
                {
                    Execute(CreateRemoveSelectionAction());
                    Selection.Clear();
                }
                return true;
            }
            // A click that cannot join the Selection first drops the current Selection, so a
            // half-made pair does not carry over into the base handling.
            Selection.Clear();
            return base.ExecuteCommandAt(location, auto);
        }

        protected virtual IAction CreateRemoveSelectionAction()
        {
            return new ComplexAction
            (
                from selectedLocation in this.Selection.OrderByDescending(l => l.Index)
                select new RemoveCardAction(this, selectedLocation)
            );
        }

        public override int PercentComplete
        {
            get
            {
                var cardsAtStart = CardsAtStart;
                var cardsRemaining = CardPiles.Aggregate(0, (total, pile) => total + pile.Count);
                // Integer arithmetic: with 52 cards at start and 13 left, 100 - 1300 / 52 = 75.
                return 100 - (100 * cardsRemaining / cardsAtStart);
            }
        }

        protected override bool IsComplete
        {
            get
            {
                return CardPiles.All(pile => pile.IsEmpty);
            }
        }

        protected override bool IsChangeSelectionAllowedAt(PartLocation location)
        {
            if (Selection.Contains(location))
                return true;
            var pile = this.PileAt(location);
            // Only the face-up top card of a non-empty pile can be selected; with one card already
            // selected the new one is accepted only if it completes a discardable pair, and a
            // third card is never accepted.
            if (pile != null && !pile.IsEmpty && location == pile.Top && pile.TopCard.IsFaceUp)
            {
                if (Selection.Count != 0)
                {
                    if (Selection.Count == 1)
                        return IsSelectionDiscardable(Selection.Concat(new[] { location }));
                    return false;
                }
                return true;
            }
            return false;
        }

        protected virtual bool IsSelectionDiscardable(IEnumerable<PartLocation> selection)
        {
            // A pair is exactly two locations whose cards share a rank, e.g. two sevens of any
            // suits.
            return selection.Count() == 2 && selection
                .Select(location => CardAt(location).Rank)
                .Distinct()
                .Count() == 1;
        }

        protected override bool AllowedToPickupAtTableau(RemovePileAction action)
        {
            return false;
        }

        protected static bool SetHasPair(IEnumerable<CardPile> setOfPiles)
        {
            // Reads TopCard of each pile, so callers pass only non-empty piles; the result is true
            // when at least two tops share a rank.
            return setOfPiles.GroupBy(pile => pile.TopCard.Rank)
                .Any(group => group.Count() > 1);
        }
    }
}
