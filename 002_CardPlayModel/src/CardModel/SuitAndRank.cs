namespace CardPlay.Model.CardModel
{
    /// <summary>
    /// Specifies the suit for a typical card. The suits are numbered in the order Spades, Clubs, Hearts, Diamonds.
    /// </summary>
    public enum Suit
    {
        /// <summary>
        /// Values run from Spades = 0 to Diamonds = 3, black suits first. Reordering changes the
        /// stored numbers and anything that casts or compares them.
        /// </summary>
        Spades,
        Clubs,
        Hearts,
        Diamonds
    }

    /// <summary>
    /// Specifies the conventional colors for the suits. In a typical game deck, the Black suits are Spades then Clubs, while
    /// the red suits are Hearts and Diamonds.
    /// </summary>
    public enum SuitColor
    {
        /// <summary>
        /// Red = 0 comes first here although black suits come first in Suit, so a suit's color
        /// cannot be taken from its ordinal by arithmetic or casting.
        /// </summary>
        Red,
        Black
    }

    /// <summary>
    /// Specifies the rank for a typical card, using 1-based ranks following standard conventions.
    /// </summary>
    public enum Rank
    {
        /// <summary>
        /// Starting at 1 makes the numeric value match the card: Ace = 1, Ten = 10, King = 13.
        /// default(Rank) is 0, which names no rank.
        /// </summary>
        Ace = 1,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Jack,
        Queen,
        King
    }

    /// <summary>
    /// Specifies a relationship between two typical card suits for use in making decisions about the next card to select in
    /// the course of a game. In a typical game, cards are usually arranged in sequences that observe the same card suit, but
    /// sometimes this relationship needs to be extended so that cards of opposite colors or the same color may be selected
    /// as sequential members even if the current card's suit does not match. The two suits are applied in order, so in any
    /// asymmetric relationship, it is important to get order correct well the two values are applied. The current card's
    /// suit is always applied as the first parameter, and the subsequent suit being tested for a match is the second
    /// parameter.
    /// </summary>
    /// <param name="suit">The input card's suit.</param>
    /// <param name="nextSuit">The subsequent card's suit being tested for a match.</param>
    /// <returns><c>true</c> when the suit matches the specificaton, otherwise <c>false</c>.</returns>
    public delegate bool SuitSequenceSpecification(Suit suit, Suit nextSuit);

    /// <summary>
    /// Specifies a relationship between two typical card ranks for use in making decisions about the next card to select in
    /// the course of a game. In a typical game, cards are usually arranged in sequences using consecutive ascending or
    /// descending ranks, but sometimes this relationship needs to be extended so that ranks can skip one or more values in
    /// the sequence. The two ranks are applied in order, so in any asymmetric relationship, it is important to get order
    /// correct well the two values are applied. The current card's rank is always applied as the first parameter, and the
    /// subsequent rank being tested for a match is the second parameter.
    /// </summary>
    /// <param name="rank">The input card's rank.</param>
    /// <param name="nextRank">The subsequent card's rank being tested for a match.</param>
    /// <returns><c>true</c> when the rank matches the specificaton, otherwise <c>false</c>.</returns>
    public delegate bool RankSequenceSpecification(Rank rank, Rank nextRank);
}
