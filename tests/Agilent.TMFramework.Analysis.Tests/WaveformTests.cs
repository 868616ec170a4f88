/*
 * Checks Waveform construction from an IWaveformData source or from an array, and its time axis,
 * copying and compatibility. It also covers point-by-point arithmetic, Concat, equality, the
 * all-points ordering, and the exact messages for refused input.
 */
using System;
using System.Globalization;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class WaveformTests
	{
		/// <summary>
		/// Supplies fixed values, start time and spacing through IWaveformData, so a Waveform can
		/// be built without an array.
		/// </summary>
		private sealed class CallersData : IWaveformData
		{
			public double[] YData { get { return new double[] { 2, -1, 4 }; } }
			public double StartTime { get { return 1; } }
			public double TimeBetweenPoints { get { return 0.5; } }
		}

		[Fact]
		public void BuildsFromCallersDataOrArrayAndReportsItsAxes()
		{
			// Worked: three points from 1 with spacing 0.5 end at 1 + 2·0.5 = 2, so the span is 1.
			Waveform waveform = new Waveform(new CallersData());
			double[] source = { 2, -1, 4 };
			Waveform fromArray = new Waveform(source, 1, 0.5);
			// fromArray still equals waveform below, so changing the source array afterwards has
			// no effect on it.
			source[0] = 99;
			Waveform clone = waveform.Clone();
			clone[0] = 7;

			Assert.Equal(3, waveform.Length);
			Assert.Equal(1, waveform.StartTime);
			Assert.Equal(2, waveform.StopTime);
			Assert.Equal(1, waveform.TimeSpan);
			Assert.Equal(4, waveform[2]);
			Assert.Equal(new double[] { 1, 1.5, 2 }, waveform.GetXData());
			Assert.Equal(new double[] { 2, -1, 4 }, waveform.GetYData());
			Assert.Equal(4, waveform.GetMaxValue());
			Assert.Equal(-1, waveform.GetMinValue());
			Assert.Equal(waveform, fromArray);
			Assert.Equal(2, waveform[0]);
			Assert.Equal(7, clone[0]);
			Assert.True(waveform.IsCompatible(clone));
			Assert.False(waveform.IsCompatible(new Waveform(new double[] { 2, -1, 4 }, 0, 0.5)));
			Assert.False(waveform.IsCompatible(new Waveform(new double[] { 2, -1, 4 }, 1, 0.25)));
			Assert.False(waveform.IsCompatible(new Waveform(new double[] { 2, -1 }, 1, 0.5)));
			// Argument order is points, start, stop: (2 − 0)/(5 − 1) = 0.5.
			Assert.Equal(0.5, Waveform.GetTimeBetweenPoints(5, 0, 2));
		}

		[Fact]
		public void ToStringGivesTimesInEngineeringUnits()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			// Times get SI prefixes with sec, and the values use the ordinary double format.
			Waveform waveform = new Waveform(new double[] { 1.5, -2 }, 0.001, 0.0005);

			Assert.Equal("Waveform: Length=2, StartTime=1.000 msec, TimeBetweenPoints=500.0 \u00b5sec, y[0]=1.5, y[1]=-2", waveform.ToString());
		}

		[Fact]
		public void RefusesMissingOrEmptyDataNegativeSpacingAndBadTimes()
		{
			// A single point makes a valid Waveform, but GetTimeBetweenPoints needs two points and
			// a stop time after the start time. A negative spacing is refused.
			Assert.Throws<ArgumentNullException>(() => new Waveform(null, 0, 1));
			ArgumentException empty = Assert.Throws<ArgumentException>(() => new Waveform(new double[0], 0, 1));
			ArgumentOutOfRangeException spacing = Assert.Throws<ArgumentOutOfRangeException>(() => new Waveform(new double[] { 1 }, 0, -1));
			ArgumentException points = Assert.Throws<ArgumentException>(() => Waveform.GetTimeBetweenPoints(1, 0, 1));
			ArgumentException times = Assert.Throws<ArgumentException>(() => Waveform.GetTimeBetweenPoints(3, 2, 1));

			Assert.StartsWith("The array must hold at least one value.", empty.Message);
			Assert.StartsWith("The value must not be negative.", spacing.Message);
			Assert.StartsWith("The number of points must be greater than one.", points.Message);
			Assert.Equal("The stop time must come after the start time.", times.Message);
		}

		[Fact]
		public void ArithmeticWithScalarsAndWaveforms()
		{
			Waveform a = new Waveform(new double[] { 1, 2, 3 }, 0.5, 0.25);
			Waveform b = new Waveform(new double[] { 4, 5, 6 }, 0.5, 0.25);

			Assert.Equal(new double[] { 2, 3, 4 }, (a + 1).GetYData());
			Assert.Equal(new double[] { 2, 3, 4 }, (1 + a).GetYData());
			Assert.Equal(new double[] { 5, 7, 9 }, (a + b).GetYData());
			Assert.Equal(new double[] { 0, 1, 2 }, (a - 1).GetYData());
			Assert.Equal(new double[] { -3, -3, -3 }, (a - b).GetYData());
			Assert.Equal(new double[] { 2, 4, 6 }, (a * 2).GetYData());
			Assert.Equal(new double[] { 2, 4, 6 }, (2 * a).GetYData());
			Assert.Equal(new double[] { 4, 10, 18 }, (a * b).GetYData());
			Assert.Equal(new double[] { 0.5, 1, 1.5 }, (a / 2).GetYData());
			// Division is point by point: 1/4, 2/5 and 3/6.
			Assert.Equal(new double[] { 0.25, 0.4, 0.5 }, (a / b).GetYData());
			Assert.Equal(new double[] { -1, -2, -3 }, (-a).GetYData());
			Assert.True((a * b).IsCompatible(a));
			Assert.Equal(a + b, Waveform.Add(a, b));
			Assert.Equal(a - 1, Waveform.Subtract(a, 1));
			Assert.Equal(a * b, Waveform.Multiply(a, b));
			Assert.Equal(a / 2, Waveform.Divide(a, 2));
			Assert.Equal(-a, Waveform.Negate(a));

			// The result keeps a's start and spacing. Six points from 0.5 in steps of 0.25 end at
			// 0.5 + 5·0.25 = 1.75.
			Waveform joined = Waveform.Concat(a, b);
			Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, joined.GetYData());
			Assert.Equal(0.5, joined.StartTime);
			Assert.Equal(1.75, joined.StopTime);
			Assert.Equal(new double[] { 1, 2, 3, 7 }, Waveform.Concat(a, new double[] { 7 }).GetYData());
		}

		[Fact]
		public void EqualityAndPointwiseOrdering()
		{
			Waveform a = new Waveform(new double[] { 1, 2, 3 }, 0, 1);
			Waveform b = new Waveform(new double[] { 4, 5, 6 }, 0, 1);
			Waveform mixed = new Waveform(new double[] { 0, 9, 3 }, 0, 1);

			Assert.True(a == a.Clone() && Waveform.Equals(a, a.Clone()) && a.Equals((object)a.Clone()));
			Assert.True(a != b && a != null && !(a == null));
			// Equality also needs the same spacing; the same values with spacing 2 are not equal.
			Assert.False(a.Equals(new Waveform(new double[] { 1, 2, 3 }, 0, 2)));
			Assert.True(b > a && a < b && b >= a && a <= b && a <= a && a >= a);
			Assert.False(a > a || a < a);
			// The ordering must hold at every point. The mixed waveform is below, above and equal
			// to a at different points, so each comparison here is false.
			Assert.False(mixed > a || mixed < a || mixed >= b || mixed <= a);
		}

		[Fact]
		public void IncompatibleWaveformsAndSpacingAreRefused()
		{
			Waveform a = new Waveform(new double[] { 1, 2, 3 }, 0, 1);
			Waveform shorter = new Waveform(new double[] { 1, 2 }, 0, 1);
			const string message = "The waveforms are not compatible: their length, start time or time between points differ.";

			// Every operator, the comparisons included, checks compatibility first. Concat checks
			// only that the spacing matches.
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a + shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a - shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a * shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a / shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a > shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a < shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a >= shorter).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a <= shorter).Message);
			Assert.Equal("The waveforms do not have the same time between points.",
				Assert.Throws<ArgumentException>(() => Waveform.Concat(a, new Waveform(new double[] { 1 }, 0, 2))).Message);
		}
	}
}
