using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;

namespace CardPlay.DemoPack.Games.CanfieldVariants
{
    /// <summary>
    /// Storehouse solitaire is a variant of Canfield in which:
    ///   * Thirteen cards are dealt to the reserve, the last one face-up.
    ///   * The base card for foundations is 2; a 2 is dealt to each foundation at the start.
    ///   * Tableau are built down in the same suit.
    ///   * Number of deals allowed is three.
    /// </summary>
    [Game("d3c99c52-2174-467d-9995-ea9c6cbdf7f1", Canfield.FamilyName, 1, LevelOfSkill.MostlyChance, LevelOfDifficulty.Hard, DurationOfPlay.LessThan5Minutes)]
    public class Storehouse : Canfield
    {
        /// <summary>
        /// Construct an initialize a new game.
        /// </summary>
        public Storehouse()
        {
            MaximumDeals = 3;
            TableauBuildSequence = CardFaceSequence.SameSuitDescendingRank;
        }

        /// <summary>
        /// The foundation twos are dealt first, so the reserve and tableau deals come from the rest
        /// of the deck.
        /// </summary>
        protected override void PrepareDealScript(DealScript script)
        {
            script.DealRankTo(NamesOfFoundations, Rank.Two, CardOrientation.FaceUp);
            // Thirteen reserve cards, with only the last one face-up.
            script.Deal("12 down,1 up").To("reserve");
            // One card goes to each tableau before the rest of the deck goes to the stock.
            script.DealCardToEach(NamesOfTableaus);
            script.DealRemainingFaceDownTo("stock");
        }
    }
}
