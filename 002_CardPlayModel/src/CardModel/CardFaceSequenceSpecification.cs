namespace CardPlay.Model.CardModel {
    /// <summary>
    /// Both rules are delegates applied to a card and the card after it. The constructor always
    /// replaces these initial values.
    /// </summary>
    public class CardFaceSequenceSpecification {
        public SuitSequenceSpecification SuitsInOrder = new SuitSequenceSpecification(SuitSequence.DontCare);
        public RankSequenceSpecification RanksInOrder = new RankSequenceSpecification(RankSequence.DontCare);

        public CardFaceSequenceSpecification(
            SuitSequenceSpecification suitSpecification = null,
            RankSequenceSpecification rankSpecification = null) {
            // A null rule means any suit or rank may follow, so callers can give only one rule.
            SuitsInOrder = suitSpecification ?? new SuitSequenceSpecification(SuitSequence.DontCare);
            RanksInOrder = rankSpecification ?? new RankSequenceSpecification(RankSequence.DontCare);
        }

        /// <summary>
        /// True only when both rules accept nextCard after card. Argument order matters.
        /// </summary>
        public bool IsSatisfiedBy(CardFace card, CardFace nextCard) {
            return SuitsInOrder(card.Suit, nextCard.Suit) && RanksInOrder(card.Rank, nextCard.Rank);
        }
    }
}
