/*
 * Extension predicates that decide whether a game action is allowed. Each looks up the pile or
 * card at the action's location in its card game, then checks emptiness, whether it is the top
 * card, which way it faces, or sequence rules. The building predicates all end in IsBuilding,
 * which compares the target pile's top card with the moved pile's bottom card, or checks a
 * required base rank when the target is empty. The foundation variants also require a single card
 * and a target that holds less than a full suit.
 */
using System.Linq;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    public static class Action
    {
        public static bool IsActingOnEmptyPile(this GameAction action)
        {
            return action.CardGame.PileAt(action.Location).IsEmpty;
        }

        public static bool IsActingOnNonEmptyPile(this GameAction action)
        {
            return !IsActingOnEmptyPile(action);
        }

        public static bool IsActingOnTopCard(this GameAction action)
        {
            // Search for a card directly by location object; it's possible the card cannot be found even though the
            // topmost card is under mouse cursor because it has been removed between UI refreshes.
            var actionCard = action.CardGame.CardAt(action.Location);
            // ReferenceEquals compares object identity, so the card at the location must be the
            // very object on top of the pile, not just a card with the same face.
            return actionCard != null && ReferenceEquals(actionCard, action.CardGame.PileAt(action.Location).TopCard);
        }

        public static bool IsActingOnFaceDownCard(this GameAction action)
        {
            var actionCard = action.CardGame.CardAt(action.Location);
            // A null card, meaning nothing was found at the location, counts as neither face down
            // nor face up.
            return actionCard != null && actionCard.Orientation == CardOrientation.FaceDown;
        }

        public static bool IsActingOnFaceUpCard(this GameAction action)
        {
            var actionCard = action.CardGame.CardAt(action.Location);
            return actionCard != null && actionCard.IsFaceUp;
        }

        public static bool IsActingOnFaceDownTopCard(this GameAction action)
        {
            return action.IsActingOnTopCard() && action.IsActingOnFaceDownCard();
        }

        public static bool IsActingOnFaceUpTopCard(this GameAction action)
        {
            return action.IsActingOnTopCard() && action.IsActingOnFaceUpCard();
        }

        public static bool IsActingOnNonFoundationFaceUpTopCard(this GameAction action)
        {
            // Foundation piles are ruled out through the AnyFoundation location pattern, so this
            // only passes for a face-up top card on some other kind of pile.
            return !action.Location.Matches(CardGame.AnyFoundation) && action.IsActingOnFaceUpTopCard();
        }

        public static bool IsActingOnEntirePile(this PileAction action)
        {
            // Index 0 means the pick starts at the bottom card, so the whole pile is taken; an
            // empty source pile always gives false.
            return !action.SourcePile.IsEmpty && action.Location.Index == 0;
        }

        public static bool IsActingOnFaceUpTopPile(this PileAction action)
        {
            var sourcePile = action.SourcePile;
            // Skip(Index) keeps the cards from the picked position up to the top, and all of them
            // must be face up; for example, with five cards and Index 2, cards 2, 3 and 4 are
            // checked.
            return !sourcePile.IsEmpty && sourcePile.Skip(action.Location.Index).All(card => card.IsFaceUp);
        }

        /// <summary>
        /// Checks whether an action is removing a face-up pile, with the pile also meeting a sequence specification.
        /// </summary>
        public static bool IsActingOnFaceUpTopPileInSequence(
            this RemovePileAction action, CardFaceSequenceSpecification sequenceSpecification)
        {
            // The Count == 1 case is needed because IsInSequence returns false for fewer than two
            // cards, which would otherwise reject any single card.
            return action.IsActingOnFaceUpTopPile() && (action.PileBeingRemoved.Count == 1 || action.PileBeingRemoved.IsInSequence(sequenceSpecification));
        }

        public static bool IsMovingSingleCard(this MovePileAction action)
        {
            return action.PileBeingMoved.Count == 1;
        }

        public static bool IsBuildingSingleCardSameSuitAscendingRank(this MovePileAction action)
        {
            return action.IsMovingSingleCard() && action.IsBuildingSameSuitAscendingRank();
        }

        public static bool IsBuildingSingleCardSameSuitDescendingRank(this MovePileAction action)
        {
            return action.IsMovingSingleCard() && action.IsBuildingSameSuitDescendingRank();
        }

        public static bool IsBuildingSingleCardSameSuitUpOrDown(this MovePileAction action)
        {
            return action.IsMovingSingleCard() && action.IsBuilding(CardFaceSequence.SameSuitAdjacentRank);
        }

        public static bool IsBuildingAnySuitAscendingRank(this MovePileAction action)
        {
            // Ace is the only card that may start an empty pile when building upward; on a
            // non-empty target the base rank is ignored.
            return action.IsBuilding(CardFaceSequence.AnySuitAscendingRank, Rank.Ace);
        }

        public static bool IsBuildingSameSuitAscendingRank(this MovePileAction action)
        {
            return action.IsBuilding(CardFaceSequence.SameSuitAscendingRank, Rank.Ace);
        }

        public static bool IsBuildingSameColorAscendingRank(this MovePileAction action)
        {
            return action.IsBuilding(CardFaceSequence.SameColorAscendingRank, Rank.Ace);
        }

        public static bool IsBuildingAlternatingColorAscendingRank(this MovePileAction action)
        {
            return action.IsBuilding(CardFaceSequence.AlternatingColorAscendingRank, Rank.Ace);
        }

        public static bool IsBuildingAnySuitDescendingRank(this MovePileAction action)
        {
            // King is the only card that may start an empty pile when building downward.
            return action.IsBuilding(CardFaceSequence.AnySuitDescendingRank, Rank.King);
        }

        public static bool IsBuildingSameSuitDescendingRank(this MovePileAction action)
        {
            return action.IsBuilding(CardFaceSequence.SameSuitDescendingRank, Rank.King);
        }

        public static bool IsBuildingDifferentSuitDescendingRank(this MovePileAction action)
        {
            return action.IsBuilding(CardFaceSequence.DifferentSuitDescendingRank, Rank.King);
        }

        public static bool IsBuildingAlternatingColorDescendingRank(this MovePileAction action)
        {
            return action.IsBuilding(CardFaceSequence.AlternatingColorDescendingRank, Rank.King);
        }

        public static bool IsBuildingAscendingFoundation(this MovePileAction action)
        {
            return action.IsBuildingFoundation(CardFaceSequence.SameSuitAscendingRank, Rank.Ace);
        }

        public static bool IsBuildingDescendingFoundation(this MovePileAction action)
        {
            return action.IsBuildingFoundation(CardFaceSequence.SameSuitDescendingRank, Rank.King);
        }

        public static bool IsBuildingFoundation(
            this MovePileAction action, CardFaceSequenceSpecification sequenceSpecification, Rank? requiredBaseRank = null)
        {
            // A foundation that already holds RanksPerSuit cards, a full suit, accepts nothing
            // more.
            return action.IsMovingSingleCard() && action.TargetPile.Count < CardFace.RanksPerSuit && action.IsBuilding(sequenceSpecification, requiredBaseRank);
        }

        public static bool IsBuildingTwoDeckFoundationWithIdenticalBase(this MovePileAction action)
        {
            // With alternation off, every foundation builds upward and the suit check for empty
            // foundations is skipped.
            return action.IsBuildingTwoDeckFoundation(false);
        }

        public static bool IsBuildingTwoDeckFoundation(this MovePileAction action, bool alternateDirection = true)
        {
            // The first deck's foundations build upward, and the second deck's build downward.
            var foundationAscending = StandardPileNames.GetOrdinal(action.TargetPile) <= CardFace.SuitsPerDeck;
            // With alternateDirection false, every foundation is treated as ascending whatever its
            // ordinal.
            var buildingAscendingFoundation = foundationAscending || !alternateDirection;

            if (alternateDirection && action.TargetPile.IsEmpty)
            {
                // Only allow building on an empty foundation when moving an empty pile (base suits not relevant) or
                // when moving a base card that is not already building on a foundation of the same suit.
                if (action.CardGame.NonEmptyPilesNamed(StandardPileNames.RangePatternForFoundations(foundationAscending ? 1 : CardFace.SuitsPerDeck + 1, CardFace.SuitsPerDeck))
                    .Any(pile => pile.BottomCard.Suit == action.PileBeingMoved.BottomCard.Suit))
                {
                    return false;
                }
            }

            // The target must also be a foundation, hold less than a full suit and receive a
            // single card of the same suit that is one rank up or down in the chosen direction.
            return action.TargetPile.Location.Matches(CardGame.AnyFoundation) && action.TargetPile.Count < CardFace.RanksPerSuit && (buildingAscendingFoundation ? action.IsBuildingSingleCardSameSuitAscendingRank() : action.IsBuildingSingleCardSameSuitDescendingRank());
        }

        /// <summary>
        /// Determines whether the pile being moved meets a sequence specification as an extension of the target pile.
        /// </summary>
        public static bool IsBuilding(
            this MovePileAction action, CardFaceSequenceSpecification sequenceSpecification, Rank? requiredBaseRank = null)
        {
            // On a non-empty target only the sequence rule between its top card and the moved
            // pile's bottom card counts, and requiredBaseRank is not used.
            if (!action.TargetPile.IsEmpty)
                return sequenceSpecification.IsSatisfiedBy(action.TargetPile.TopCard, action.PileBeingMoved.BottomCard);

            // On an empty target, any pile is accepted when no base rank is given; otherwise its
            // bottom card must have that rank. For example, IsBuildingSameSuitDescendingRank onto
            // an empty pile passes only when the moved pile's bottom card is a King.
            return !requiredBaseRank.HasValue || action.PileBeingMoved.BottomCard.Rank == requiredBaseRank.Value;
        }
    }
}
