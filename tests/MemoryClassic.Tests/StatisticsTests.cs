/*
 * Checks that Statistics writes each value through to storage, so that a fresh instance reads it
 * back, and that Reset restores the defaults and raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace MemoryClassic.Tests
{
    public class StatisticsTests
    {
        [Fact]
        public void ANewStatisticsReadsBackWhatWasRecorded()
        {
            Statistics statistics = new Statistics();
            // Stored values are shared across instances, so Reset first keeps values from earlier
            // runs out of the counts.
            statistics.Reset();

            // Adding 1 reads the current value and sets it back, so after Reset it goes from 0 to
            // 1.
            statistics.BeginnerPlayed += 1;
            statistics.BeginnerWon += 1;
            statistics.BeginnerTurns = 12;
            statistics.BeginnerTime = TimeSpan.FromSeconds(75);
            statistics.IntermediateTime = TimeSpan.FromSeconds(90);
            statistics.AdvancedTurns = 40;
            statistics.AdvancedTime = TimeSpan.FromSeconds(300);

            // A second instance shares nothing in memory with the first, so these checks show the
            // values reached storage.
            Statistics read = new Statistics();
            Assert.Equal(1, read.BeginnerPlayed);
            Assert.Equal(1, read.BeginnerWon);
            Assert.Equal(12, read.BeginnerTurns);
            Assert.Equal(TimeSpan.FromSeconds(75), read.BeginnerTime);
            Assert.Equal(TimeSpan.FromSeconds(90), read.IntermediateTime);
            Assert.Equal(40, read.AdvancedTurns);
            Assert.Equal(TimeSpan.FromSeconds(300), read.AdvancedTime);
            // This value was never set after Reset, so it stays 0.
            Assert.Equal(0, read.IntermediatePlayed);
        }

        [Fact]
        public void ResetBringsTheDefaultsBackAndTellsTheBindings()
        {
            Statistics statistics = new Statistics();
            statistics.IntermediatePlayed = 3;
            statistics.IntermediateWon = 2;
            statistics.IntermediateTurns = 20;
            statistics.AdvancedPlayed = 1;
            List<string> changed = new List<string>();
            // Each raised property name is recorded so the test can see which bindings were told.
            statistics.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            statistics.Reset();

            Statistics read = new Statistics();
            Assert.Equal(0, read.IntermediatePlayed);
            Assert.Equal(0, read.IntermediateWon);
            // The turns and time defaults are 9999 and 9999 seconds, not zero.
            Assert.Equal(9999, read.IntermediateTurns);
            Assert.Equal(TimeSpan.FromSeconds(9999), read.IntermediateTime);
            Assert.Equal(0, read.AdvancedPlayed);
            Assert.Contains(Statistics.IntermediateTurnsPropertyName, changed);
            Assert.Contains(Statistics.AdvancedPlayedPropertyName, changed);
            // A name raised more than once counts once in the set, and twelve distinct names are
            // expected.
            Assert.Equal(12, new HashSet<string>(changed).Count);
        }
    }
}
