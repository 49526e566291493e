namespace CardPlay.Model.CardModel {
    /// <summary>
    /// Both rules are delegates applied to a card and the card after it.
    /// </summary>
    public class CardFaceSequenceSpecification {
        public SuitSequenceSpecification SuitsInOrder;
        public RankSequenceSpecification RanksInOrder;

        public CardFaceSequenceSpecification(
            SuitSequenceSpecification suitSpecification = null,
            RankSequenceSpecification rankSpecification = null) {
            // A null rule means any suit or rank may follow, so callers can give only one rule.
            SuitsInOrder = suitSpecification ?? SuitSequence.DontCare;
            RanksInOrder = rankSpecification ?? RankSequence.DontCare;
        }

        /// <summary>
        /// True only when both rules accept nextCard after card. Argument order matters.
        /// </summary>
        public bool IsSatisfiedBy(CardFace card, CardFace nextCard) {
            return SuitsInOrder(card.Suit, nextCard.Suit) && RanksInOrder(card.Rank, nextCard.Rank);
        }
    }
}
