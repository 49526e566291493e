/*
 * Checks the demo pack as the client sees it. A MEF container is built over the pack's assembly,
 * and the games come from its single IGamePackage export. One test checks the catalogue: count,
 * unique ids and names, families, deck counts and instance type. The other deals each game twice
 * with one seed and once with another, then compares the layouts.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using CardPlay.DemoPack;
using CardPlay.Model;
using CardPlay.Model.GameModel;
using Xunit;

namespace CardPlay.Tests.DemoPack
{
    public class PackTests
    {
        /// <summary>The games as the client composes them: the IGamePackage that MEF finds in the pack.</summary>
        public static IGameDescriptor[] Games()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(GamePackage).Assembly));
            // Single throws if the assembly exports no IGamePackage or more than one, so
            // composition errors fail here.
            return container.GetExportedValues<IGamePackage>().Single().Games.ToArray();
        }

        [Fact]
        public void PackListsEveryGameOnceWithItsDescription()
        {
            var games = Games();

            Assert.Equal(120, games.Length);
            Assert.Equal(games.Length, games.Select(game => game.Id).Distinct().Count());
            Assert.Equal(games.Length, games.Select(game => game.DisplayName).Distinct().Count());
            Assert.All(games, game => Assert.False(string.IsNullOrEmpty(game.Family)));
            Assert.All(games, game => Assert.InRange(game.NumberOfDecks, 1, 2));
            Assert.Contains(games, game => game.DisplayName == "Baker's Dozen (two decks)");
            Assert.Contains(games, game => game.DisplayName == "Streets And Alleys" && game.Family == "Beleaguered Castle");
            Assert.All(games, game => Assert.IsAssignableFrom<ICardGame>(game.CreateInstance()));
        }

        [Fact]
        public void EveryGameDealsAllItsCardsTheSameWayForTheSameSeed()
        {
            foreach (var descriptor in Games())
            {
                string Deal(int seed)
                {
                    var game = (CardGame)descriptor.CreateInstance();
                    game.Deal(new SeededSequence(seed));
                    // Each pile's name and cards are joined in order, so two strings match only
                    // when every card sits in the same pile at the same position.
                    return string.Join("|", game.CardPiles.Select(pile => pile.Name + ":" + string.Join(",", pile)));
                }

                var first = Deal(42);
                Assert.Equal(first, Deal(42));
                // A game whose deal ignored the sequence would give the same layout for seed 43
                // and fail here.
                Assert.NotEqual(first, Deal(43));
            }
        }
    }
}
