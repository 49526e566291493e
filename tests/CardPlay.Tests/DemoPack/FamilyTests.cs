/*
 * Checks the distinctive rule of each demo-pack solitaire family, and of some variants, on a
 * freshly dealt game whose piles are then set to chosen cards. Actions go through Move, which
 * takes a source pile or card position and a target pile, and through Click, and most tests pair a
 * refused action with one the rules allow. CardCodes turns a card back into the short code that
 * Put takes, so results can be compared as strings.
 */
using System.Linq;
using CardPlay.DemoPack.Games;
using CardPlay.DemoPack.Games.BakersDozenVariants;
using CardPlay.DemoPack.Games.BeleaguredCastleVariants;
using CardPlay.DemoPack.Games.CanfieldVariants;
using CardPlay.DemoPack.Games.CongressVariants;
using CardPlay.DemoPack.Games.FortyThievesVariants;
using CardPlay.DemoPack.Games.FourSeasonsVariants;
using CardPlay.DemoPack.Games.FreeCellVariants;
using CardPlay.DemoPack.Games.KlondikeVariants;
using CardPlay.DemoPack.Games.PairingVariants;
using CardPlay.DemoPack.Games.PyramidVariants;
using CardPlay.DemoPack.Games.SirTommyVariants;
using CardPlay.DemoPack.Games.SlyFoxVariants;
using CardPlay.DemoPack.Games.SpiderVariants;
using CardPlay.DemoPack.Games.YukonVariants;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using Xunit;

namespace CardPlay.Tests.DemoPack
{
    /// <summary>Each family's own rule, with a move it permits and one it refuses.</summary>
    public class FamilyTests
    {
        [Fact]
        public void KlondikeBuildsDownInAlternateColoursAndFillsSpacesWithKings()
        {
            // Red 7D on red 8H is refused while black 7S is allowed; QC may not fill the empty
            // column; 7D may go onto 8C, and the card then left on top of tableau.2 must be face
            // up.
            var game = Table.Dealt<Klondike>();
            game.Put("tableau.1", "8H");
            game.Put("tableau.2", "-3C", "7D");
            game.Put("tableau.3", "7S");
            game.Put("tableau.4");
            game.Put("tableau.5", "QC");
            game.Put("tableau.6", "8C");

            Assert.False(game.Move("tableau.2", "tableau.1"));
            Assert.True(game.Move("tableau.3", "tableau.1"));
            Assert.False(game.Move("tableau.5", "tableau.4"));
            Assert.True(game.Move("tableau.2", "tableau.6"));
            Assert.True(game["tableau.2"].TopCard.IsFaceUp);

            // Raglan's nine columns are dealt one to seven cards, then two more of seven.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 7, 7 }, Table.Dealt<Raglan>().PilesNamed("tableau.*").Select(pile => pile.Count));
        }

        [Fact]
        public void YukonMovesAnyFaceUpRunEvenOutOfSequence()
        {
            var game = Table.Dealt<Yukon>();
            // The run from index 0 is refused, while the run from index 1, 9C, 2H and 5S, out of
            // sequence, goes onto 10H, giving four cards.
            game.Put("tableau.1", "-4D", "9C", "2H", "5S");
            game.Put("tableau.2", "10H");

            Assert.False(game.Move(new PartLocation("tableau.1", 0), "tableau.2"));
            Assert.True(game.Move(new PartLocation("tableau.1", 1), "tableau.2"));
            Assert.Equal(4, game["tableau.2"].Count);

            // Russian Solitaire builds in suit: 7D on 8H is refused, 7H allowed.
            var russian = Table.Dealt<RussianSolitaire>();
            russian.Put("tableau.1", "8H");
            russian.Put("tableau.2", "7D");
            russian.Put("tableau.3", "7H");
            Assert.False(russian.Move("tableau.2", "tableau.1"));
            Assert.True(russian.Move("tableau.3", "tableau.1"));
        }

        [Fact]
        public void SpiderDealsARowFromTheStockOnlyWhileNoColumnIsEmpty()
        {
            var game = Table.Dealt<Spider>();
            var before = game.PilesNamed("tableau.*").Select(pile => pile.Count).ToList();

            // One click on the stock adds exactly one card to each column, each face up; once a
            // column is emptied, the same click is refused.
            Assert.True(game.Click(game["stock"].Top));
            Assert.Equal(before.Select(count => count + 1), game.PilesNamed("tableau.*").Select(pile => pile.Count));
            Assert.All(game.PilesNamed("tableau.*"), pile => Assert.True(pile.TopCard.IsFaceUp));

            game.Put("tableau.3");
            Assert.False(game.Click(game["stock"].Top));
        }

        [Fact]
        public void FreeCellsHoldOneCardEach()
        {
            var game = Table.Dealt<FreeCell>();
            // 4H goes to the empty reserve.1 and no second card may join it, but a held card can
            // move on to another cell; then 9S is refused on 10S and allowed on red 10D.
            game.Put("reserve.1");
            game.Put("tableau.1", "9S", "4H");

            Assert.True(game.Move("tableau.1", "reserve.1"));
            Assert.False(game.Move("tableau.1", "reserve.1"));
            Assert.True(game.Move("reserve.1", "reserve.2"));

            game.Put("tableau.2", "10S");
            Assert.False(game.Move("tableau.1", "tableau.2"));
            game.Put("tableau.2", "10D");
            Assert.True(game.Move("tableau.1", "tableau.2"));
        }

        [Fact]
        public void CanfieldFillsASpaceFromTheReserveBeforeTheWaste()
        {
            var game = Table.Dealt<Canfield>();
            // With an empty column, 5C from the waste is refused while the reserve's top card, 9H,
            // fills it.
            game.Put("tableau.1");
            game.Put("waste", "5C");
            game.Put("reserve", "-2D", "9H");

            Assert.False(game.Move("waste", "tableau.1"));
            Assert.True(game.Move("reserve", "tableau.1"));
            Assert.Equal("9H", Code(game["tableau.1"].TopCard));
        }

        [Fact]
        public void FortyThievesMovesOnlySingleCardsBuildingDownInSuit()
        {
            var game = Table.Dealt<FortyThieves>();
            // From index 0 the move would take both 9D and 8D, which is refused; 8D on 9S is
            // refused as off-suit; 9S on 10S is allowed.
            game.Put("tableau.1", "9D", "8D");
            game.Put("tableau.2", "9S");
            game.Put("tableau.3", "10S");

            Assert.False(game.Move(new PartLocation("tableau.1", 0), "tableau.3"));
            Assert.False(game.Move("tableau.1", "tableau.2"));
            Assert.True(game.Move("tableau.2", "tableau.3"));

            // Red and Black also refuses the two-card run 8H, 7S onto 9C.
            var redAndBlack = Table.Dealt<RedAndBlack>();
            redAndBlack.Put("tableau.1", "8H", "7S");
            redAndBlack.Put("tableau.2", "9C");
            Assert.False(redAndBlack.Move(new PartLocation("tableau.1", 0), "tableau.2"));
        }

        [Fact]
        public void BeleagueredCastleBuildsDownRegardlessOfSuit()
        {
            // 6C on 8C skips a rank and is refused; 7C on 8C and then 6C on 7C are allowed.
            var game = Table.Dealt<BeleagueredCastle>();
            game.Put("tableau.1", "8C");
            game.Put("tableau.2", "7C");
            game.Put("tableau.3", "6C");

            Assert.False(game.Move("tableau.3", "tableau.1"));
            Assert.True(game.Move("tableau.2", "tableau.1"));
            Assert.True(game.Move("tableau.3", "tableau.1"));

            // Citadel deals every card of its columns face up.
            Assert.All(Table.Dealt<Citadel>().PilesNamed("tableau.*").SelectMany(pile => pile), card => Assert.True(card.IsFaceUp));
        }

        [Fact]
        public void BakersDozenNeverFillsASpace()
        {
            var game = Table.Dealt<BakersDozen>();
            // 7C may not go to the empty column but may go on 8H.
            game.Put("tableau.1");
            game.Put("tableau.2", "7C");
            game.Put("tableau.3", "8H");

            Assert.False(game.Move("tableau.2", "tableau.1"));
            Assert.True(game.Move("tableau.2", "tableau.3"));

            // Good Measure refuses QH on KS.
            var goodMeasure = Table.Dealt<GoodMeasure>();
            goodMeasure.Put("tableau.1", "KS");
            goodMeasure.Put("tableau.2", "QH");
            Assert.False(goodMeasure.Move("tableau.2", "tableau.1"));
        }

        [Fact]
        public void CongressRefillsASpaceFromTheStock()
        {
            var game = Table.Dealt<Congress>();
            // AH takes 2H but not 3S; after 2H leaves, tableau.1 must hold one card again,
            // refilled.
            game.Put("foundation.1", "AH");
            game.Put("tableau.1", "2H");
            game.Put("tableau.2", "3S");

            Assert.False(game.Move("tableau.2", "foundation.1"));
            Assert.True(game.Move("tableau.1", "foundation.1"));
            Assert.Single(game["tableau.1"]);

            // A foundation holding all thirteen spades takes nothing more.
            game.Put("foundation.2", "AS", "2S", "3S", "4S", "5S", "6S", "7S", "8S", "9S", "10S", "JS", "QS", "KS");
            game.Put("tableau.3", "QS");
            Assert.False(game.Move("tableau.3", "foundation.2"));
        }

        [Fact]
        public void FourSeasonsStartsFoundationsAtTheFirstCardsRank()
        {
            var game = Table.Dealt<FourSeasons>();
            // The first foundation's bottom card sets the base rank. On the emptied foundation.2
            // the next rank up is refused and the base rank accepted, then the next rank follows;
            // with base 5: 6C refused, 5C accepted, 6C accepted. With a King base the test offers
            // a Queen and expects it refused.
            var baseRank = game["foundation.1"].BottomCard.Rank;
            game.Put("foundation.2");
            game.Put("tableau.1", new Card(baseRank, Suit.Clubs).ToCode());
            game.Put("tableau.2", new Card(baseRank == Rank.King ? Rank.Queen : baseRank + 1, Suit.Clubs).ToCode());

            Assert.False(game.Move("tableau.2", "foundation.2"));
            Assert.True(game.Move("tableau.1", "foundation.2"));
            Assert.True(game.Move("tableau.2", "foundation.2") == (baseRank != Rank.King));
        }

        [Fact]
        public void MonteCarloDiscardsNeighbouringPairs()
        {
            var game = Table.Dealt<MonteCarlo>();
            // 5H and 5S in the first two columns are discarded by two clicks.
            game.Put("tableau.1", "5H");
            game.Put("tableau.2", "5S");
            game.Put("tableau.3", "KD");
            game.Put("tableau.4", "7C");
            game.Put("tableau.6", "QD");
            game.Put("tableau.7", "JD");

            Assert.True(game.Click(game["tableau.1"].Top));
            Assert.True(game.Click(game["tableau.2"].Top));
            Assert.True(game["tableau.1"].IsEmpty && game["tableau.2"].IsEmpty);

            // The && short-circuits at the first refused click; whatever happens, the pair 7H and
            // 7C in tableau.2 and tableau.4 is not discarded and 7C must stay.
            game.Put("tableau.2", "7H");
            Assert.False(game.Click(game["tableau.2"].Top) && game.Click(game["tableau.4"].Top) && game["tableau.4"].IsEmpty);
            Assert.Equal("7C", Code(game["tableau.4"].TopCard));
        }

        [Fact]
        public void PairsDiscardsAnyTwoOfARank()
        {
            // Clicking 9H succeeds, 4C cannot pair with it, and clicking 9H then 9C removes both
            // from every pile; the pair array is taken before the discard.
            var game = Table.Dealt<Pairs>();
            game.Put("tableau.1", "9H");
            game.Put("tableau.2", "9C");
            game.Put("tableau.3", "4C");

            Assert.True(game.Click(game["tableau.1"].Top));
            Assert.False(game.Click(game["tableau.3"].Top));
            var pair = new[] { game["tableau.1"].TopCard, game["tableau.2"].TopCard };
            Assert.True(game.Click(game["tableau.1"].Top));
            Assert.True(game.Click(game["tableau.2"].Top));
            Assert.DoesNotContain(game.CardPiles.SelectMany(pile => pile), card => pair.Contains(card));
        }

        [Fact]
        public void PairsRefusesAClickOnAnEmptyPile()
        {
            // A click on an empty column is refused and changes neither the selection nor the move
            // count.
            var game = Table.Dealt<Pairs>();
            game.Put("tableau.1");

            Assert.False(game.Click(game["tableau.1"].Top));
            Assert.Empty(game.Selection);
            Assert.Equal(0, game.TotalMoves);
        }

        [Fact]
        public void NestorDealsNoRankTwiceToAColumn()
        {
            var game = Table.Dealt<Nestor>();

            // A column repeats no rank exactly when its card count equals its number of distinct
            // ranks.
            Assert.All(game.PilesNamed("tableau.*"), pile => Assert.Equal(pile.Count, pile.Select(card => card.Rank).Distinct().Count()));
        }

        [Fact]
        public void PyramidDiscardsExposedCardsTotallingThirteen()
        {
            var game = Table.Dealt<Pyramid>();
            // The reserve card at index 0 is refused; 6H from the waste and 7C from the stock
            // total thirteen and both go.
            game.Put("waste", "6H");
            game.Put("stock", "7C");

            Assert.False(game.Click(new PartLocation("reserve", 0)));
            Assert.True(game.Click(game["waste"].Top));
            Assert.True(game.Click(game["stock"].Top));
            Assert.True(game["waste"].IsEmpty && game["stock"].IsEmpty);
        }

        [Fact]
        public void SirTommyFillsSpacesOnlyFromTheStock()
        {
            var game = Table.Dealt<SirTommy>();
            // A column may not fill the empty column, but the stock may.
            game.Put("stock", "9H");
            game.Put("tableau.1", "4C");
            game.Put("tableau.2");

            Assert.False(game.Move("tableau.1", "tableau.2"));
            Assert.True(game.Move("stock", "tableau.2"));

            // With the stock set to 5C, 2H, AH, the top card AH goes to the empty foundation and
            // the next one, 2H, is refused.
            var strategy = Table.Dealt<Strategy>();
            strategy.Put("foundation.1");
            strategy.Put("stock", "5C", "2H", "AH");
            Assert.True(strategy.Move("stock", "foundation.1"));
            Assert.False(strategy.Move("stock", "foundation.1"));
        }

        [Fact]
        public void SlyFoxBuildsHalfTheFoundationsUpAndHalfDown()
        {
            var game = Table.Dealt<SlyFox>();
            // foundation.1 builds up from AH and foundation.5 down from KH: 2H may go only on
            // foundation.1, QH on foundation.5.
            game.Put("foundation.1", "AH");
            game.Put("foundation.5", "KH");
            game.Put("tableau.1", "2H");
            game.Put("tableau.2", "QH");

            Assert.False(game.Move("tableau.1", "foundation.5"));
            Assert.True(game.Move("tableau.1", "foundation.1"));
            Assert.True(game.Move("tableau.2", "foundation.5"));

            // 5H moves from the waste to tableau.4, a stock click succeeds, and 3H then goes up
            // onto 2H.
            game.Put("waste", "5H");
            game.Put("tableau.3", "3H");
            Assert.True(game.Move("waste", "tableau.4"));
            Assert.True(game.Click(game["stock"].Top));
            Assert.True(game.Move("tableau.3", "foundation.1"));
        }

        [Fact]
        public void OsmosisPlaysARankOnlyWhereThePreviousFoundationHoldsIt()
        {
            var game = Table.Dealt<Osmosis>();
            // foundation.1 holds 5H and 9H; the empty foundation.2 takes 5S, refuses 8S and takes
            // 9S.
            game.Put("foundation.1", "5H", "9H");
            game.Put("foundation.2");
            game.Put("tableau.1", "5S");
            game.Put("tableau.2", "8S");
            game.Put("tableau.3", "9S");

            Assert.True(game.Move("tableau.1", "foundation.2"));
            Assert.False(game.Move("tableau.2", "foundation.2"));
            Assert.True(game.Move("tableau.3", "foundation.2"));
        }

        [Fact]
        public void PeekDealsTheTableausFaceUp()
        {
            // Every card in Peek's columns is face up after the deal.
            Assert.All(Table.Dealt<Peek>().PilesNamed("tableau.*").SelectMany(pile => pile), card => Assert.True(card.IsFaceUp));
        }

        [Fact]
        public void BridesmaidsAlternatesColoursBetweenFoundations()
        {
            var game = Table.Dealt<Bridesmaids>();
            // Next to red 5H on foundation.1, foundation.2 refuses red 5D and accepts black 5S.
            game.Put("foundation.1", "5H");
            game.Put("foundation.2");
            game.Put("waste", "5D");

            Assert.False(game.Move("waste", "foundation.2"));
            game.Put("waste", "5S");
            Assert.True(game.Move("waste", "foundation.2"));
        }

        [Fact]
        public void CaptiveQueensBuildsFromSixUpAndFromFiveDown()
        {
            // The empty foundation.1 refuses 7H and accepts 6H; the empty foundation.5 accepts 5H.
            var game = Table.Dealt<CaptiveQueens>();
            game.Put("foundation.1");
            game.Put("foundation.5");
            game.Put("waste", "7H");

            Assert.False(game.Move("waste", "foundation.1"));
            game.Put("waste", "6H");
            Assert.True(game.Move("waste", "foundation.1"));
            game.Put("waste", "5H");
            Assert.True(game.Move("waste", "foundation.5"));
        }

        [Fact]
        public void FiringSquadDiscardsACardOutrankedInItsSuit()
        {
            // 3C is refused, while 5H, with 9H on another column, is discarded and leaves
            // tableau.1 empty.
            var game = Table.Dealt<FiringSquad>();
            game.Put("tableau.1", "5H");
            game.Put("tableau.2", "9H");
            game.Put("tableau.3", "3C");
            game.Put("tableau.4", "KS");

            Assert.False(game.Click(game["tableau.3"].Top));
            Assert.True(game.Click(game["tableau.1"].Top));
            Assert.True(game["tableau.1"].IsEmpty);

            // With tableau.4 reset to KC, a click on the stock is refused.
            game.Put("tableau.4", "KC");
            Assert.False(game.Click(game["stock"].Top));
        }

        [Fact]
        public void FissionDividesAReserveColumnOnceItsCountIsEven()
        {
            // Moving reserve.1 onto the emptied tableau.4 leaves reserve.1 with three cards and
            // three cards spread over the reserves after the seventh.
            var game = Table.Dealt<Fission>();
            game.Put("tableau.4");

            Assert.True(game.Move("reserve.1", "tableau.4"));
            Assert.Equal(3, game["reserve.1"].Count);
            Assert.Equal(3, game.PilesNamed("reserve.*").Skip(7).Sum(pile => pile.Count));
        }

        [Fact]
        public void FissionRefusesACardFromTheWasteOnATableau()
        {
            var game = Table.Dealt<Fission>();
            // 5H from the waste onto 6H is refused.
            game.Put("waste", "5H");
            game.Put("tableau.4", "6H");

            Assert.False(game.Move("waste", "tableau.4"));
        }

        [Fact]
        public void FlowerGardenTakesAnyOneCardOfTheBouquet()
        {
            var game = Table.Dealt<FlowerGarden>();
            // From the bouquet 2S, 9H, QD the middle card goes onto 10C, leaving 2S and QD; then
            // 2S onto 9H is refused.
            game.Put("reserve", "2S", "9H", "QD");
            game.Put("tableau.1", "10C");

            Assert.True(game.Move(new PartLocation("reserve", 1), "tableau.1"));
            Assert.Equal(new[] { "2S", "QD" }, game["reserve"].Select(Code));
            Assert.False(game.Move(new PartLocation("reserve", 0), "tableau.1"));
        }

        [Fact]
        public void RoyalMarriageDiscardsACardBetweenTwoOfASuitOrRank()
        {
            var game = Table.Dealt<RoyalMarriage>();
            // 2S between QH and 9C is refused; between QH and 9H, two hearts, it is discarded,
            // leaving QH and 9H.
            game.Put("waste", "QH", "2S", "9C");

            Assert.False(game.Click(new PartLocation("waste", 1)));
            game.Put("waste", "QH", "2S", "9H");
            Assert.True(game.Click(new PartLocation("waste", 1)));
            Assert.Equal(new[] { "QH", "9H" }, game["waste"].Select(Code));
        }

        [Fact]
        public void RougeEtNoirBuildsFoundationsUpInColour()
        {
            var game = Table.Dealt<RougeEtNoir>();
            // On AH, black 2S is refused and red 2D accepted.
            game.Put("foundation.1", "AH");
            game.Put("tableau.1", "2S");
            game.Put("tableau.2", "2D");

            Assert.False(game.Move("tableau.1", "foundation.1"));
            Assert.True(game.Move("tableau.2", "foundation.1"));
        }

        [Fact]
        public void SimplexDiscardsFourOfARank()
        {
            var game = Table.Dealt<Simplex>();
            // 6C onto the three fives is refused; 5C makes four fives, and the total card count
            // must drop by exactly four.
            game.Put("tableau.1", "5H", "5S", "5D");
            game.Put("tableau.2", "5C");
            game.Put("tableau.3", "6C");
            var cards = game.CardPiles.Sum(pile => pile.Count);

            Assert.False(game.Move("tableau.3", "tableau.1"));
            Assert.True(game.Move("tableau.2", "tableau.1"));
            Assert.Equal(cards - 4, game.CardPiles.Sum(pile => pile.Count));
        }

        private static string Code(Card card)
        {
            return card.ToCode();
        }
    }

    internal static class CardCodes
    {
        public static string ToCode(this Card card)
        {
            // Rank values are taken as 1 for ace up to 13 for king, so the value minus one indexes
            // the letters; T becomes 10 and the suit name's first letter follows. Rank value 12 of
            // Suit.Clubs gives index 11, Q, then C, making QC; rank value 10 gives 10C.
            return "A23456789TJQK"[(int)card.Rank - 1].ToString().Replace("T", "10") + card.Suit.ToString()[0];
        }
    }
}
