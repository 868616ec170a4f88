/*
 * Checks that Timing.Delay lasts at least the requested number of microseconds, measured with the
 * high-resolution counter. It also checks the messages for a negative delay and for reversed
 * counter values.
 */
using System;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class TimingTests
	{
		[Theory]
		[InlineData(20000)]		// busy wait only
		[InlineData(150000)]	// sleeps first, above the 100 ms threshold
		public void DelayLastsAtLeastTheGivenTime(long microseconds)
		{
			long start = Timing.CounterValue;
			Timing.Delay(microseconds);
			long stop = Timing.CounterValue;

			Assert.True(Timing.HiResCounterSupported);
			// The upper bound leaves half a second for scheduling. The resolution is the duration
			// of one count.
			Assert.InRange(Timing.CalculateElapsedSeconds(start, stop), microseconds * 1e-6, microseconds * 1e-6 + 0.5);
			Assert.Equal(1.0 / Timing.CounterFrequency, Timing.CounterResolution);
		}

		[Fact]
		public void NegativeDelayAndReversedCountsAreRefusedWithTheirMessages()
		{
			ArgumentOutOfRangeException delay = Assert.Throws<ArgumentOutOfRangeException>(() => Timing.Delay(-1));
			ArgumentOutOfRangeException elapsed = Assert.Throws<ArgumentOutOfRangeException>(() => Timing.CalculateElapsedSeconds(10, 9));

			Assert.Contains("The delay in microseconds must not be negative.", delay.Message);
			Assert.Contains("The stop counter value is less than the start counter value.", elapsed.Message);
		}
	}
}
