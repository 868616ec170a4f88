/*
 * Checks Spectrum's frequency axis, value ordering, copying, and compatibility rules for linear
 * and log maps. It also covers point-by-point arithmetic with complex scalars and other spectra,
 * Concat, and the exact messages for refused input. The one test that reads text output sets the
 * invariant culture itself.
 */
using System;
using System.Globalization;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class SpectrumTests
	{
		[Fact]
		public void MaxAndMinOrderByRealThenImaginary()
		{
			// The default order is real part then imaginary part. Among real part 3, 3+2i beats
			// 3−i, and among −2, −2−4i is lowest.
			Spectrum spectrum = new Spectrum(new Complex[] { new Complex(1, 5), new Complex(3, -1), new Complex(3, 2), new Complex(-2, 9), new Complex(-2, -4) }, 0, 100);

			Assert.Equal(new Complex(3, 2), spectrum.GetMaxValue());
			Assert.Equal(new Complex(-2, -4), spectrum.GetMinValue());
		}

		[Fact]
		public void ReportsItsFrequencyAxisAndValues()
		{
			// Worked: with three points from 100 to 300, the spacing is (300 − 100)/(3 − 1) = 100,
			// the center is 200 and the span is 200.
			Complex[] values = { new Complex(1, 1), new Complex(-3, 0), new Complex(0, 2) };
			Spectrum spectrum = new Spectrum(values, 100, 300);
			// Changing the caller's array after construction leaves spectrum[0] at 1+i, and
			// changing the clone leaves the original alone, as asserted below.
			values[0] = 99;
			Spectrum clone = spectrum.Clone();
			clone[0] = 7;

			Assert.Equal(3, spectrum.Length);
			Assert.Equal(200, spectrum.CenterFrequency);
			Assert.Equal(200, spectrum.FrequencySpan);
			Assert.Equal(100, spectrum.FrequencyBetweenPoints);
			Assert.Equal(new double[] { 100, 200, 300 }, spectrum.GetXData());
			Assert.Equal(200, spectrum.GetXValue(1));
			Assert.Equal(new Complex[] { new Complex(1, 1), new Complex(-3, 0), new Complex(0, 2) }, spectrum.GetYData());
			// The magnitudes are √2, 3 and 2, so −3 is the largest and 1+i the smallest. The phase
			// of −3 is π, the largest, and its imaginary part 0 is the lowest.
			Assert.Equal(new Complex(-3, 0), spectrum.GetMaxValue(Complex.MagnitudeComparer));
			Assert.Equal(new Complex(1, 1), spectrum.GetMinValue(Complex.MagnitudeComparer));
			Assert.Equal(new Complex(-3, 0), spectrum.GetMaxValue(Complex.PhaseComparer));
			Assert.Equal(new Complex(-3, 0), spectrum.GetMinValue(Complex.ImaginaryComparer));
			Assert.Equal(new Complex(1, 1), spectrum[0]);
			Assert.Equal(new Complex(7, 0), clone[0]);
			Assert.True(spectrum.IsCompatible(clone));
			// Equal values and frequencies are still incompatible when the map type differs.
			Assert.False(spectrum.IsCompatible(new Spectrum(values, 100, 300, MapType.Log)));
			Assert.False(spectrum.IsCompatible(new Spectrum(values, 100, 400)));
			// Start = center − span/2 and stop = center + span/2.
			Assert.Equal(100, Spectrum.GetStartFrequency(200, 200));
			Assert.Equal(300, Spectrum.GetStopFrequency(200, 200));
		}

		[Fact]
		public void FewerThanTwoPointsAreRefused()
		{
			Assert.Throws<ArgumentNullException>(() => new Spectrum(null, 0, 10));
			// A Spectrum needs at least two points, unlike a Waveform, which takes one.
			ArgumentException e = Assert.Throws<ArgumentException>(() => new Spectrum(new Complex[] { 1 }, 0, 10));

			Assert.Equal("The number of points must be greater than one.", e.Message);
		}

		[Fact]
		public void LogMapGivesFrequenciesAndTheirLogarithms()
		{
			Spectrum spectrum = new Spectrum(new Complex[] { 1, 2, 3 }, 10, 1000, MapType.Log);

			// Under a log map, GetXData still gives linear frequencies, with 505 midway. GetXValue
			// gives log10 of each one, for example log10(1000) = 3.
			Assert.Equal(new double[] { 10, 505, 1000 }, spectrum.GetXData());
			Assert.Equal(1, spectrum.GetXValue(0), 12);
			Assert.Equal(Math.Log10(505), spectrum.GetXValue(1), 12);
			Assert.Equal(3, spectrum.GetXValue(2), 12);
		}

		[Fact]
		public void ToStringGivesFrequenciesInEngineeringUnits()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Spectrum spectrum = new Spectrum(new Complex[] { 1, new Complex(0, -2) }, 1e6, 3e6);

			// The spacing is (3e6 − 1e6)/1 = 2 MHz. Frequencies get SI prefixes, and the values
			// use the default complex format.
			Assert.Equal("Spectrum: Length=2, StartFrequency=1.000 MHz, FrequencyBetweenPoints=2.000 MHz, y[0]=1.0000 + 0.0000i, y[1]=0.0000 - 2.0000i", spectrum.ToString());
		}

		[Fact]
		public void LogMapStartingAtZeroIsRefusedWithItsMessage()
		{
			ArgumentException e = Assert.Throws<ArgumentException>(() => new Spectrum(new Complex[] { 1, 2 }, 0, 10, MapType.Log));

			Assert.Equal("A spectrum with a Log map type cannot start at a frequency of zero.", e.Message);
		}

		[Fact]
		public void AssemblyHoldsTheStringsAndTheToolboxBitmap()
		{
			string[] names = typeof(Spectrum).Assembly.GetManifestResourceNames();

			// The exact manifest names are asserted, so renaming or moving a resource file makes
			// this fail.
			Assert.Contains("Agilent.TMFrameworkInternal.Res.resources", names);
			Assert.Contains("Agilent.TMFrameworkInternal.FunctionWaveformGenerator.bmp", names);
		}
	
		[Fact]
		public void ArithmeticWithComplexScalarsAndSpectra()
		{
			Spectrum a = new Spectrum(new Complex[] { new Complex(1, 1), 2 }, 0, 10);
			Spectrum b = new Spectrum(new Complex[] { new Complex(0, 1), new Complex(1, -1) }, 0, 10);
			Complex i = new Complex(0, 1);

			// Scalars may stand on either side. Worked: (1+i)·i = −1 + i and 2/(1 − i) = 2(1 +
			// i)/2 = 1 + i.
			Assert.Equal(new Complex[] { new Complex(2, 1), 3 }, (a + 1).GetYData());
			Assert.Equal(new Complex[] { new Complex(2, 1), 3 }, (1 + a).GetYData());
			Assert.Equal(new Complex[] { new Complex(1, 2), new Complex(3, -1) }, (a + b).GetYData());
			Assert.Equal(new Complex[] { new Complex(1, 0), new Complex(2, -1) }, (a - i).GetYData());
			Assert.Equal(new Complex[] { 1, new Complex(1, 1) }, (a - b).GetYData());
			Assert.Equal(new Complex[] { new Complex(-1, 1), new Complex(0, 2) }, (a * i).GetYData());
			Assert.Equal(new Complex[] { new Complex(-1, 1), new Complex(0, 2) }, (i * a).GetYData());
			Assert.Equal(new Complex[] { new Complex(-1, 1), new Complex(2, -2) }, (a * b).GetYData());
			Assert.Equal(new Complex[] { new Complex(1, -1), new Complex(0, -2) }, (a / i).GetYData());
			Assert.Equal(new Complex[] { new Complex(1, -1), new Complex(1, 1) }, (a / b).GetYData());
			Assert.Equal(new Complex[] { new Complex(-1, -1), -2 }, (-a).GetYData());
			// A result keeps the frequency axis of its operands.
			Assert.True((a * b).IsCompatible(a));
			Assert.Equal(a + b, Spectrum.Add(a, b));
			Assert.Equal(a - i, Spectrum.Subtract(a, i));
			Assert.Equal(a * b, Spectrum.Multiply(a, b));
			Assert.Equal(a / i, Spectrum.Divide(a, i));
			Assert.Equal(-a, Spectrum.Negate(a));

			// Concat continues the first spectrum's spacing. The second spectrum's own start is
			// ignored, so even one starting at 100 gives 20 and 30, and a bare array adds one
			// spacing per value.
			Spectrum joined = Spectrum.Concat(a, new Spectrum(new Complex[] { 5, 6 }, 20, 30));
			Assert.Equal(new Complex[] { new Complex(1, 1), 2, 5, 6 }, joined.GetYData());
			Assert.Equal(new double[] { 0, 10, 20, 30 }, joined.GetXData());
			Assert.Equal(new Complex[] { new Complex(1, 1), 2, 7 }, Spectrum.Concat(a, new Complex[] { 7 }).GetYData());
			Assert.Equal(new double[] { 0, 10, 20 }, Spectrum.Concat(a, new Complex[] { 7 }).GetXData());
			Assert.Equal(new double[] { 0, 10, 20, 30 }, Spectrum.Concat(a, new Spectrum(new Complex[] { 5, 6 }, 100, 110)).GetXData());

			// == compares contents rather than references, and comparing with null does not throw.
			Assert.True(a == a.Clone() && Spectrum.Equals(a, a.Clone()) && a.Equals((object)a.Clone()));
			Assert.True(a != b && a != null && !(a == null));
		}

		[Fact]
		public void IncompatibleSpectraSpacingOrMapTypeAreRefused()
		{
			Spectrum a = new Spectrum(new Complex[] { 1, 2 }, 0, 10);
			Spectrum wider = new Spectrum(new Complex[] { 1, 2 }, 0, 20);
			const string message = "The spectra are not compatible: their length, map type, start or stop frequency differ.";

			// The spacings are 10 and 20. Arithmetic gives the general compatibility message,
			// while Concat names the spacing or the map type.
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a + wider).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a - wider).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a * wider).Message);
			Assert.Equal(message, Assert.Throws<ArgumentException>(() => a / wider).Message);
			Assert.Equal("The spectra do not have the same frequency between points.",
				Assert.Throws<ArgumentException>(() => Spectrum.Concat(a, wider)).Message);
			Assert.Equal("The spectra do not have the same map type.",
				Assert.Throws<ArgumentException>(() => Spectrum.Concat(a, new Spectrum(new Complex[] { 1, 2 }, 20, 30, MapType.Log))).Message);
		}
	}
}
