/*
 * Checks that Settings derives the card grid from the difficulty and keeps the card count even
 * when rows or columns change.
 */
using Xunit;

namespace MemoryClassic.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void EachDifficultyGivesItsGrid()
        {
            Settings settings = new Settings();

            settings.Difficulty = Difficulty.Hard;
            // Hard is expected to give 6 by 7, which is 42 cards.
            Assert.Equal(6, settings.Rows);
            Assert.Equal(7, settings.Columns);

            // 5 rows of the old 7 columns is odd on the way; the grid still ends 5x6
            settings.Difficulty = Difficulty.Normal;
            Assert.Equal(5, settings.Rows);
            Assert.Equal(6, settings.Columns);

            settings.Difficulty = Difficulty.Easy;
            Assert.Equal(4, settings.Rows);
            Assert.Equal(5, settings.Columns);
        }

        [Fact]
        public void AnOddNumberOfCardsIsMadeEven()
        {
            Settings settings = new Settings();
            settings.Difficulty = Difficulty.Easy;

            // From Easy's 4 by 5, three rows would give 15 cards, which is odd, so columns are
            // expected to move to 6 for 18.
            settings.Rows = 3;
            Assert.Equal(3, settings.Rows);
            Assert.Equal(6, settings.Columns);

            // Three rows of 5 is 15 again, so rows are expected to move to 4 for 20.
            settings.Columns = 5;
            Assert.Equal(4, settings.Rows);
            Assert.Equal(5, settings.Columns);
        }
    }
}
