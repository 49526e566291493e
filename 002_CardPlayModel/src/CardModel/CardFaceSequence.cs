/*
 * Each field is a shared, read-only CardFaceSequenceSpecification that pairs a suit rule with a
 * rank rule, and all of them are built once in the static constructor. Games pick one of them as a
 * build rule: StandardCardGame, for example, defaults to SameSuitAscendingRank for foundations and
 * SameSuitDescendingRank for tableaus. None is the odd one out: it is built from a two-argument
 * predicate instead of a suit and rank rule.
 */
namespace CardPlay.Model.CardModel
{
    public static class CardFaceSequence
    {
        public static readonly CardFaceSequenceSpecification None;

        public static readonly CardFaceSequenceSpecification AnySuitAnyRank;

        public static readonly CardFaceSequenceSpecification DifferentSuitDescendingRank;

        public static readonly CardFaceSequenceSpecification SameSuit;

        public static readonly CardFaceSequenceSpecification SameSuitAdjacentRank;

        public static readonly CardFaceSequenceSpecification AnySuitAdjacentRank;

        public static readonly CardFaceSequenceSpecification AnySuitAscendingRank;

        public static readonly CardFaceSequenceSpecification AnySuitDescendingRank;

        public static readonly CardFaceSequenceSpecification SameSuitAscendingRank;

        public static readonly CardFaceSequenceSpecification SameSuitDescendingRank;

        public static readonly CardFaceSequenceSpecification SameColorDescendingRank;

        public static readonly CardFaceSequenceSpecification AlternatingColorDescendingRank;

        public static readonly CardFaceSequenceSpecification SameColorAscendingRank;

        public static readonly CardFaceSequenceSpecification AlternatingColorAscendingRank;

        public static readonly CardFaceSequenceSpecification AlternatingColorAdjacentRank;

        /// <summary>
        /// The static constructor runs once, before any of these fields is first read. The fields
        /// don't depend on each other, so the order of the assignments below has no effect.
        /// </summary>
        static CardFaceSequence()
        {
            // The predicate returns false for every pair of faces. The second argument is null
            // because there is no rank rule to combine it with.
            None = new CardFaceSequenceSpecification((first, second) => false, null);
            // Both rules are DontCare, so neither suit nor rank constrains the pair.
            AnySuitAnyRank = new CardFaceSequenceSpecification(SuitSequence.DontCare, RankSequence.DontCare);
            // DifferentSuit only requires the suits to differ. Unlike DifferentColor, it allows,
            // say, two red suits next to each other.
            DifferentSuitDescendingRank = new CardFaceSequenceSpecification(SuitSequence.DifferentSuit, RankSequence.DescendingRank);
            SameSuit = new CardFaceSequenceSpecification(SuitSequence.SameSuit, RankSequence.DontCare);
            SameSuitAdjacentRank = new CardFaceSequenceSpecification(SuitSequence.SameSuit, RankSequence.AdjacentRank);
            AnySuitAdjacentRank = new CardFaceSequenceSpecification(SuitSequence.DontCare, RankSequence.AdjacentRank);
            AnySuitAscendingRank = new CardFaceSequenceSpecification(SuitSequence.DontCare, RankSequence.AscendingRank);
            AnySuitDescendingRank = new CardFaceSequenceSpecification(SuitSequence.DontCare, RankSequence.DescendingRank);
            SameSuitAscendingRank = new CardFaceSequenceSpecification(SuitSequence.SameSuit, RankSequence.AscendingRank);
            SameSuitDescendingRank = new CardFaceSequenceSpecification(SuitSequence.SameSuit, RankSequence.DescendingRank);
            SameColorDescendingRank = new CardFaceSequenceSpecification(SuitSequence.SameColor, RankSequence.DescendingRank);
            // Alternating colour is expressed as DifferentColor between each pair of neighbouring
            // cards. Applying that across a run gives red, black, red and so on.
            AlternatingColorDescendingRank = new CardFaceSequenceSpecification(SuitSequence.DifferentColor, RankSequence.DescendingRank);
            SameColorAscendingRank = new CardFaceSequenceSpecification(SuitSequence.SameColor, RankSequence.AscendingRank);
            AlternatingColorAscendingRank = new CardFaceSequenceSpecification(SuitSequence.DifferentColor, RankSequence.AscendingRank);
            AlternatingColorAdjacentRank = new CardFaceSequenceSpecification(SuitSequence.DifferentColor, RankSequence.AdjacentRank);
        }
    }
}
