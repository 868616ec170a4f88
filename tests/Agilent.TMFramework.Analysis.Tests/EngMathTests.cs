/*
 * Compares the EngMath functions with System.Numerics.Complex, under the alias Reference, and with
 * closed forms for real arguments. It also covers the AlmostEquals overloads for float, double,
 * Complex, Waveform and Spectrum. Functions that the reference lacks are built from reciprocals or
 * checked through a round trip with their inverse.
 */
using System;
using Agilent.TMFrameworkInternal;
using Xunit;
using Reference = System.Numerics.Complex;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class EngMathTests
	{
		/// <summary>
		/// One point lies in the first quadrant and one in the third, so each function is tried off
		/// the real axis on both sides.
		/// </summary>
		[Theory]
		[InlineData(0.5, 0.3)]
		[InlineData(-1.2, -0.7)]
		public void ComplexFunctionsMatchTheirDefinitions(double real, double imaginary)
		{
			Complex c = new Complex(real, imaginary);
			Reference r = new Reference(real, imaginary);

			Near.Equal(Reference.Sqrt(r), EngMath.Sqrt(c));
			Near.Equal(Reference.Exp(r), EngMath.Exp(c));
			Near.Equal(Reference.Log(r), EngMath.Log(c));
			Near.Equal(Reference.Log10(r), EngMath.Log10(c));
			Near.Equal(Reference.Pow(r, r), EngMath.Pow(c, c));
			Near.Equal(Reference.Sin(r), EngMath.Sin(c));
			Near.Equal(Reference.Cos(r), EngMath.Cos(c));
			Near.Equal(Reference.Tan(r), EngMath.Tan(c));
			// Cot, Acot and Coth have no reference counterpart, so they are checked as 1/tan,
			// atan(1/z) and 1/tanh.
			Near.Equal(1 / Reference.Tan(r), EngMath.Cot(c));
			Near.Equal(Reference.Asin(r), EngMath.Asin(c));
			Near.Equal(Reference.Acos(r), EngMath.Acos(c));
			Near.Equal(Reference.Atan(r), EngMath.Atan(c));
			Near.Equal(Reference.Atan(1 / r), EngMath.Acot(c));
			Near.Equal(Reference.Sinh(r), EngMath.Sinh(c));
			Near.Equal(Reference.Cosh(r), EngMath.Cosh(c));
			Near.Equal(Reference.Tanh(r), EngMath.Tanh(c));
			Near.Equal(1 / Reference.Tanh(r), EngMath.Coth(c));
			// The inverse hyperbolic functions are checked by mapping back through their forward
			// function.
			Near.Equal(c, EngMath.Sinh(EngMath.Asinh(c)));
			Near.Equal(c, EngMath.Cosh(EngMath.Acosh(c)));
			Near.Equal(c, EngMath.Tanh(EngMath.Atanh(c)));
			Near.Equal(c, EngMath.Coth(EngMath.Acoth(c)));
			// The sign of a complex number is the number scaled to magnitude one.
			Near.Equal(c / r.Magnitude, EngMath.Sign(c));
			Assert.Equal(r.Magnitude, EngMath.Abs(c), 12);
			Assert.Equal(r.Magnitude, EngMath.Magnitude(c), 12);
			Assert.Equal(r.Phase, EngMath.Phase(c), 12);
			Assert.Equal(new Complex(real, -imaginary), EngMath.Conjugate(c));
		}

		[Fact]
		public void RealFunctionsAndConversions()
		{
			Assert.Equal(3, EngMath.Sqrt(9.0));
			Assert.Equal(1024, EngMath.Pow(2.0, 10.0));
			// Zero raised to a positive real power must come out as exactly zero.
			Assert.Equal(new Complex(0, 0), EngMath.Pow(new Complex(0, 0), new Complex(2, 0)));
			Assert.Equal(2, EngMath.Log10(100.0), 12);
			Assert.Equal(1, EngMath.Log(EngMath.Exp(1.0)), 12);
			Assert.Equal(1, EngMath.Cot(Math.PI / 4), 12);
			Assert.Equal(Math.Cosh(1) / Math.Sinh(1), EngMath.Coth(1.0), 12);
			Assert.Equal(Math.Log(1 + Math.Sqrt(2)), EngMath.Asinh(1.0), 12);
			// Acot(0) must be exactly π/2, with no tolerance.
			Assert.Equal(Math.PI / 2, EngMath.Acot(0.0));
			Assert.Equal(Math.PI / 4, EngMath.Acot(1.0), 12);
			// Atan2 takes y first. The point (−1, −1) lies in the third quadrant, so the result is
			// −3π/4.
			Assert.Equal(-3 * Math.PI / 4, EngMath.Atan2(-1.0, -1.0), 12);
			Assert.Equal(Math.PI, EngMath.ToRadians(180), 12);
			Assert.Equal(90, EngMath.ToDegrees(Math.PI / 2), 12);
			Assert.Equal(5, EngMath.Magnitude(3, 4));
			Assert.Equal(Math.PI / 2, EngMath.Phase(0, 1));
			// Worked: −2·cos π = 2, so a negative magnitude reflects the point through the origin.
			// Likewise −2·sin(π/2) = −2 below.
			Assert.Equal(2, EngMath.Real(-2, Math.PI), 12);
			Assert.Equal(2, EngMath.Imaginary(2, Math.PI / 2), 12);
			Assert.Equal(-2, EngMath.Imaginary(-2, Math.PI / 2), 12);
			Assert.Equal(-1, EngMath.Sign(-2.5));
			Assert.Equal(2.5, EngMath.Abs(-2.5));
			Assert.Equal(7, EngMath.Max(-3, 7));
			Assert.Equal(-3.5, EngMath.Min(-3.5, 7.0));
			// Ceiling, Floor and Round act on each part separately. Ceiling gives 1.2 → 2 and −1.7
			// → −1, and Round gives 1.2 → 1 and −1.7 → −2.
			Assert.Equal(new Complex(2, -1), EngMath.Ceiling(new Complex(1.2, -1.7)));
			Assert.Equal(new Complex(1, -2), EngMath.Floor(new Complex(1.2, -1.7)));
			Assert.Equal(new Complex(1, -2), EngMath.Round(new Complex(1.2, -1.7)));
			Assert.Equal(new Complex(0, 1), EngMath.I);
			Assert.Equal(EngMath.I, EngMath.J);
			Near.Equal(new Complex(-1, 0), EngMath.I * EngMath.J);
		}

		[Fact]
		public void RealArgumentsOutsideTheRealDomainGiveComplexResults()
		{
			double acosh2 = Math.Log(2 + Math.Sqrt(3));

			Near.Equal(new Complex(acosh2, 0), EngMath.Acosh(2.0));
			// Within (−1, 1), Acosh is purely imaginary: i·arccos(0.5) = iπ/3. Below −1 the result
			// gains an imaginary part of π.
			Near.Equal(new Complex(0, Math.PI / 3), EngMath.Acosh(0.5));
			Near.Equal(new Complex(acosh2, Math.PI), EngMath.Acosh(-2.0));
			Near.Equal(new Complex(Math.Log(3) / 2, 0), EngMath.Atanh(0.5));
			// Atanh(2) lies outside the real domain, yet it still maps back through Tanh to 2.
			Near.Equal(new Complex(2, 0), EngMath.Tanh(EngMath.Atanh(2.0)));
			Near.Equal(new Complex(0, Math.PI / 2), EngMath.Acoth(0.0));
			// Acoth(x) equals Atanh(1/x), so Acoth(2) matches Atanh(0.5) = ln(3)/2.
			Near.Equal(EngMath.Atanh(0.5), EngMath.Acoth(2.0));
		}

		[Fact]
		public void ComplexAtan2CoversEachQuadrantAndTheAxes()
		{
			// With zero imaginary parts, the result agrees with the real atan2 in each quadrant.
			// At x = 0 it gives ±π/2 following the sign of y, and (0, 0) gives 0.
			Near.Equal(new Complex(3 * Math.PI / 4, 0), EngMath.Atan2(new Complex(1, 0), new Complex(-1, 0)));
			Near.Equal(new Complex(-3 * Math.PI / 4, 0), EngMath.Atan2(new Complex(-1, 0), new Complex(-1, 0)));
			Near.Equal(new Complex(Math.PI / 4, 0), EngMath.Atan2(new Complex(1, 0), new Complex(1, 0)));
			Near.Equal(new Complex(Math.PI / 2, 0), EngMath.Atan2(new Complex(2, 0), new Complex(0, 0)));
			Near.Equal(new Complex(-Math.PI / 2, 0), EngMath.Atan2(new Complex(-2, 0), new Complex(0, 0)));
			Near.Equal(new Complex(0, 0), EngMath.Atan2(new Complex(0, 0), new Complex(0, 0)));
		}

		[Fact]
		public void AlmostEqualsHonoursEpsilonAndNeverMatchesNaNOrInfinity()
		{
			// Under the default epsilon a difference of a millionth passes and a thousandth fails.
			// A third argument widens the limit.
			Assert.True(EngMath.AlmostEquals(1f, 1.000001f));
			Assert.False(EngMath.AlmostEquals(1f, 1.001f));
			Assert.True(EngMath.AlmostEquals(1f, 1.001f, 0.01));
			Assert.False(EngMath.AlmostEquals(float.NaN, float.NaN));
			Assert.True(EngMath.AlmostEquals(-2.0, -2.000001));
			Assert.False(EngMath.AlmostEquals(-2.0, -2.001));
			Assert.True(EngMath.AlmostEquals(-2.0, -2.001, 0.01));
			// NaN and infinity never compare as almost equal, not even to themselves and not even
			// with an epsilon of 1e300.
			Assert.False(EngMath.AlmostEquals(double.PositiveInfinity, double.PositiveInfinity));
			Assert.False(EngMath.AlmostEquals(double.NaN, 0.0, 1e300));
			Assert.True(EngMath.AlmostEquals(new Complex(1, 1), new Complex(1.000001, 0.999999)));
			// The two epsilons apply to the real part and then the imaginary part. A real
			// difference of 0.01 passes under 0.1, and an imaginary difference of 0.01 fails under
			// 0.001.
			Assert.True(EngMath.AlmostEquals(new Complex(1, 1), new Complex(1.01, 1), 0.1, 0.001));
			Assert.False(EngMath.AlmostEquals(new Complex(1, 1), new Complex(1, 1.01), 0.1, 0.001));
			Assert.False(EngMath.AlmostEquals(new Complex(1, double.NaN), new Complex(1, double.NaN)));
			Assert.False(EngMath.AlmostEquals(new Complex(double.PositiveInfinity, 0), new Complex(double.PositiveInfinity, 0)));
		}

		[Fact]
		public void AlmostEqualsComparesWaveformsAndSpectraPointByPoint()
		{
			Waveform waveform = new Waveform(new double[] { 1, 2, 3 }, 0, 0.1);
			Spectrum spectrum = new Spectrum(new Complex[] { 1, new Complex(2, 2) }, 0, 10);

			// Adding a scalar shifts every point, so each point must fall within epsilon. The
			// spectrum cases apply the same real and imaginary split as Complex.
			Assert.True(EngMath.AlmostEquals(waveform, waveform + 1e-7));
			Assert.False(EngMath.AlmostEquals(waveform, waveform + 1e-3));
			Assert.True(EngMath.AlmostEquals(waveform, waveform + 1e-3, 1e-2));
			Assert.True(EngMath.AlmostEquals(spectrum, spectrum + new Complex(1e-7, -1e-7)));
			Assert.False(EngMath.AlmostEquals(spectrum, spectrum + new Complex(0, 1e-3)));
			Assert.True(EngMath.AlmostEquals(spectrum, spectrum + new Complex(0, 1e-3), 1e-5, 1e-2));
			Assert.False(EngMath.AlmostEquals(spectrum, spectrum + new Complex(1e-3, 0), 1e-5, 1e-2));
		}

		[Fact]
		public void AlmostEqualsRefusesIncompatibleWaveformsAndSpectra()
		{
			Waveform waveform = new Waveform(new double[] { 1, 2, 3 }, 0, 0.1);
			Spectrum spectrum = new Spectrum(new Complex[] { 1, 2 }, 0, 10);

			// A difference in start time (0 against 0.1) or in stop frequency (10 against 20)
			// throws, rather than returning false.
			ArgumentException waveforms = Assert.Throws<ArgumentException>(() => EngMath.AlmostEquals(waveform, new Waveform(new double[] { 1, 2, 3 }, 0.1, 0.1)));
			ArgumentException spectra = Assert.Throws<ArgumentException>(() => EngMath.AlmostEquals(spectrum, new Spectrum(new Complex[] { 1, 2 }, 0, 20)));

			Assert.Equal("The waveforms are not compatible: their length, start time or time between points differ.", waveforms.Message);
			Assert.Equal("The spectra are not compatible: their length, map type, start or stop frequency differ.", spectra.Message);
		}
	}
}
