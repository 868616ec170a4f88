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
			Spectrum spectrum = new Spectrum(new Complex[] { new Complex(1, 5), new Complex(3, -1), new Complex(3, 2), new Complex(-2, 9), new Complex(-2, -4) }, 0, 100);

			Assert.Equal(new Complex(3, 2), spectrum.GetMaxValue());
			Assert.Equal(new Complex(-2, -4), spectrum.GetMinValue());
		}

		[Fact]
		public void LogMapGivesFrequenciesAndTheirLogarithms()
		{
			Spectrum spectrum = new Spectrum(new Complex[] { 1, 2, 3 }, 10, 1000, MapType.Log);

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

			Assert.Contains("Agilent.TMFrameworkInternal.Res.resources", names);
			Assert.Contains("Agilent.TMFrameworkInternal.FunctionWaveformGenerator.bmp", names);
		}
	}
}
