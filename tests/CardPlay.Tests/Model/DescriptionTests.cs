/*
 * Checks that LevelOfSkill, DurationOfPlay and StateOfPlay values turn into display text through
 * ToLocalizedString, using the strings in the model's resources.
 */
using CardPlay.Model.GameModel;
using CardPlay.Model.Primitives;
using Xunit;

namespace CardPlay.Tests.Model
{
    public class DescriptionTests
    {
        [Fact]
        public void EnumsDescribeThemselvesFromTheModelsResources()
        {
            Assert.Equal("Mostly skill", LevelOfSkill.MostlySkill.ToLocalizedString());
            Assert.Equal("Less than 5 minutes", DurationOfPlay.LessThan5Minutes.ToLocalizedString());
            Assert.Equal("Game Over", StateOfPlay.GameOver.ToLocalizedString());
        }
    }
}
