/*
 * Checks which typed text the two score-box filters accept: digits pass both, a minus sign passes
 * only IsSignedTextAllowed, and a letter, plus or point passes neither.
 */
using QuizBowlMatch.ViewModel;
using Xunit;

namespace QuizBowlMatch.Tests
{
    public class AppLogicTests
    {
        [Theory]
        [InlineData("7", true, true)]
        [InlineData("120", true, true)]
        [InlineData("-", false, true)]
        [InlineData("a", false, false)]
        [InlineData("+", false, false)]
        [InlineData(".", false, false)]
        public void ScoreBoxesAcceptOnlyTheirKeystrokes(string text, bool startingOrBonus, bool adjustment)
        {
            Assert.Equal(startingOrBonus, AppLogic.IsTextAllowed(text));
            Assert.Equal(adjustment, AppLogic.IsSignedTextAllowed(text));
        }
    }
}
