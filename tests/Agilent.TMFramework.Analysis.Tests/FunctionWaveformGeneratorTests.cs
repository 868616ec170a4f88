/*
 * Checks that FunctionWaveformGenerator places its points evenly from start time to stop time,
 * gives each shape its expected values, and treats phase as a shift in time. It also checks that
 * aliasing and bad settings are refused. Frequency and point count are checked when they are set,
 * while the order of the times and aliasing are checked only when data is generated.
 */
using System;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class FunctionWaveformGeneratorTests
	{
		[Fact]
		public void GeneratesTheDefaultSineAsAWaveform()
		{
			// The defaults, as asserted here, are 1024 points from 0 to 0.02 s of a 400 Hz sine
			// with amplitude 1. The spacing is span/(points − 1) = 0.02/1023, so the last x lands
			// on the stop time.
			using (FunctionWaveformGenerator generator = new FunctionWaveformGenerator())
			{
				Waveform waveform = generator.GenerateWaveform();
				double[] xData = generator.GenerateXData();

				Assert.Equal(1024, waveform.Length);
				Assert.Equal(0, waveform.StartTime);
				Assert.Equal(0.02 / 1023, waveform.TimeBetweenPoints, 15);
				Assert.Equal(0.02, waveform.StopTime, 12);
				Assert.Equal(0.02, xData[1023], 12);
				Assert.Equal(waveform.GetXData()[100], xData[100], 12);
				Assert.Equal(Math.Sin(2 * Math.PI * 400 * xData[100]), waveform[100], 9);
				Assert.Equal(1, waveform.GetMaxValue(), 3);
				Assert.Equal(-1, waveform.GetMinValue(), 3);
			}
		}

		// Samples at an eighth, three eighths, five eighths and seven eighths of one period.
		[Theory]
		[InlineData(FunctionType.Sine, 0.7071067811865476, 0.7071067811865476, -0.7071067811865476, -0.7071067811865476)]
		[InlineData(FunctionType.Cosine, 0.7071067811865476, -0.7071067811865476, -0.7071067811865476, 0.7071067811865476)]
		[InlineData(FunctionType.Square, 1, 1, -1, -1)]
		[InlineData(FunctionType.Triangle, 0.5, 0.5, -0.5, -0.5)]
		[InlineData(FunctionType.PositiveRamp, 0.25, 0.75, -0.75, -0.25)]
		[InlineData(FunctionType.NegativeRamp, -0.25, -0.75, 0.75, 0.25)]
		public void EachShapeHasItsValuesAtKnownPoints(FunctionType functionType, double y0, double y1, double y2, double y3)
		{
			// The arguments are frequency 1, phase 0, amplitude 2, offset 1, and 4 points from
			// 0.125 to 0.875. The spacing is 0.25, so the points fall on the fractions named
			// above, and each expected value is offset + amplitude × shape.
			FunctionWaveformGenerator generator = new FunctionWaveformGenerator(functionType, 1, 0, 2, 1, 4, 0.125, 0.875);

			Near.Equal(new double[] { 1 + 2 * y0, 1 + 2 * y1, 1 + 2 * y2, 1 + 2 * y3 }, generator.GenerateYData());
		}

		[Theory]
		[InlineData(FunctionType.Sine)]
		[InlineData(FunctionType.Triangle)]
		[InlineData(FunctionType.PositiveRamp)]
		public void PhaseShiftsTheShapeAndNegativePhaseWraps(FunctionType functionType)
		{
			// At 1 Hz, a phase of π/2 is a quarter period, or 0.25 s. So it matches a start 0.25 s
			// later: 0.0625 + 0.25 = 0.3125. A phase of −3π/2 differs by 2π and must wrap to the
			// same values.
			FunctionWaveformGenerator shifted = new FunctionWaveformGenerator(functionType, 1, Math.PI / 2, 1, 0, 8, 0.0625, 0.9375);
			FunctionWaveformGenerator wrapped = new FunctionWaveformGenerator(functionType, 1, -3 * Math.PI / 2, 1, 0, 8, 0.0625, 0.9375);
			FunctionWaveformGenerator late = new FunctionWaveformGenerator(functionType, 1, 0, 1, 0, 8, 0.3125, 1.1875);

			Near.Equal(late.GenerateYData(), shifted.GenerateYData());
			Near.Equal(late.GenerateYData(), wrapped.GenerateYData());
		}

		[Fact]
		public void OnePointGivesAWaveformOfOnePoint()
		{
			// With a single point the spacing is reported as 0. The one value is 3·cos(0) = 3.
			FunctionWaveformGenerator generator = new FunctionWaveformGenerator(FunctionType.Cosine, 0.25, 0, 3, 0, 1, 0, 1);

			Assert.Equal(0, generator.TimeBetweenPoints);
			Assert.Equal(new double[] { 3 }, generator.GenerateWaveform().GetYData());
		}

		[Fact]
		public void AliasingIsRefusedUnlessAllowed()
		{
			// Ten points over 1 s fall far below twice the 100 Hz frequency. The exception comes
			// at generation, not at construction.
			FunctionWaveformGenerator generator = new FunctionWaveformGenerator(FunctionType.Sine, 100, 0, 1, 0, 10, 0, 1);

			InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => generator.GenerateWaveform());
			Assert.Equal("The number of points per second is less than twice the frequency, so the waveform would alias.", e.Message);

			generator.ExceptionOnAliasing = false;
			Assert.Equal(10, generator.GenerateYData().Length);
		}

		[Fact]
		public void BadTimesFrequencyAndPointsAreRefused()
		{
			FunctionWaveformGenerator generator = new FunctionWaveformGenerator();
			// Setting stop equal to start is accepted by the setter; the error appears only when X
			// data is generated. Frequency and point count throw on assignment, and the point
			// count must lie between 1 and 1e6 inclusive.
			generator.StopTime = generator.StartTime;

			InvalidOperationException times = Assert.Throws<InvalidOperationException>(() => generator.GenerateXData());
			ArgumentOutOfRangeException frequency = Assert.Throws<ArgumentOutOfRangeException>(() => generator.Frequency = 0);
			ArgumentOutOfRangeException none = Assert.Throws<ArgumentOutOfRangeException>(() => generator.NumberOfPoints = 0);
			ArgumentOutOfRangeException tooMany = Assert.Throws<ArgumentOutOfRangeException>(() => generator.NumberOfPoints = 1000001);

			Assert.Equal("The stop time must come after the start time.", times.Message);
			Assert.Contains("The frequency must be greater than zero.", frequency.Message);
			Assert.Contains("The number of points must be between 1 and 1E6.", none.Message);
			Assert.Contains("The number of points must be between 1 and 1E6.", tooMany.Message);
		}
	}
}
