/*
 * Checks the Complex type against values worked by hand: arithmetic and its static twins, text
 * output for each format letter, the exact message for each refused format string, parsing of
 * every written form, and the default ordering beside the three comparers. Each test builds its
 * own values, so the only shared state is the current culture that the constructor sets. Exact
 * equality is asserted where the binary result is exact, and Near.Equal is used where sine, cosine
 * or a logarithm leaves rounding.
 */
using System;
using System.Globalization;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class ComplexTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so this runs before every test. The invariant
		/// culture fixes the decimal point and the group separator that the expected strings depend
		/// on.
		/// </summary>
		public ComplexTests()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		[Fact]
		public void ArithmeticOperatorsAndMethodsAgree()
		{
			Complex a = new Complex(3, 4);
			Complex b = new Complex(1, -2);

			Assert.Equal(new Complex(4, 2), a + b);
			Assert.Equal(new Complex(2, 6), a - b);
			// Worked: (3+4i)(1−2i) = 3 − 6i + 4i − 8i² = 11 − 2i. For the quotient, multiply both
			// parts by the conjugate 1+2i: (3 + 6i + 4i − 8)/5 = −1 + 2i.
			Assert.Equal(new Complex(11, -2), a * b);
			Assert.Equal(new Complex(-1, 2), a / b);
			Assert.Equal(new Complex(-3, -4), -a);
			Assert.Equal(a + b, Complex.Add(a, b));
			Assert.Equal(a - b, Complex.Subtract(a, b));
			Assert.Equal(a * b, Complex.Multiply(a, b));
			Assert.Equal(a / b, Complex.Divide(a, b));
			Assert.Equal(-a, Complex.Negate(a));
			Assert.Equal(new Complex(3, -4), a.Conjugate);
			// The magnitude of 3+4i is exactly 5, so an exact assertion works here. The polar
			// round trips below pass through sine and cosine, so they need a tolerance.
			Assert.Equal(5, a.GetMagnitude());
			Assert.Equal(Math.Atan2(4, 3), a.GetPhase());
			Near.Equal(a, Complex.FromPolarComplex(5, Math.Atan2(4, 3)));
			Near.Equal(new Complex(-2, 0), Complex.FromPolarComplex(2, Math.PI));
			Assert.Equal(new Complex(2.5, 0), (Complex)2.5);
			Assert.True(a == new Complex(3, 4) && a != b && !(a != new Complex(3, 4)));
			Assert.True(a.Equals((object)new Complex(3, 4)) && Complex.Equals(a, new Complex(3, 4)));
			// An argument of another type gives false, not an exception, even when it is text that
			// would parse to the same value.
			Assert.False(a.Equals("3 + 4i"));
			// A NaN in the imaginary part alone is enough for IsNaN, and a negative infinite real
			// part counts for IsInfinity.
			Assert.True(Complex.IsNaN(new Complex(0, double.NaN)) && !Complex.IsNaN(a));
			Assert.True(Complex.IsInfinity(new Complex(double.NegativeInfinity, 0)) && !Complex.IsInfinity(a));
		}

		[Fact]
		public void ToStringWritesEachFormAndStyle()
		{
			Complex value = new Complex(1.5, -2.25);

			// The default form writes four decimals and i. A negative imaginary part appears as a
			// minus between the two parts.
			Assert.Equal("1.5000 - 2.2500i", value.ToString());
			Assert.Equal("1.5000 - 2.2500j", value.ToString("j"));
			Assert.Equal("(1.5000, -2.2500)", value.ToString("v"));
			Assert.Equal("1.50 - 2.25i", value.ToString("c2"));
			Assert.Equal("1.50e+000 - 2.25e+000i", value.ToString("e2"));
			// P writes magnitude @ angle in radians. Worked: sqrt(1.5² + 2.25²) = sqrt(7.3125) ≈
			// 2.7042, and atan2(−2.25, 1.5) ≈ −0.9828.
			Assert.Equal("2.7042 @ -0.9828 rad", value.ToString("P"));
			// M4 gives four significant digits with an exponent that is a multiple of three. So
			// 12346 becomes 12.35E+003, while −2.25 keeps exponent 000.
			Assert.Equal("12.35E+003 - 2.250E+000i", new Complex(12346, -2.25).ToString("M4"));
			// Capital C, unlike the lower-case c2 above, writes both parts with an exponent.
			Assert.Equal("1.0000E+003 + 0.0000E+000i", new Complex(1000, 0).ToString("C"));
			// n1 takes its group separator from the culture it is given, so 1000 is written as
			// 1,000.0.
			Assert.Equal("1,000.0 + 2.5i", new Complex(1000, 2.5).ToString("n1", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Each string breaks one rule, and the exact message is compared, so any change to a
		/// message's wording must be made here as well.
		/// </summary>
		[Theory]
		[InlineData("pdc", "The rectangular format (c) cannot be combined with degrees (d).")]
		[InlineData("cd", "Degrees (d) must follow the polar format (p) and cannot be combined with j.")]
		[InlineData("cp", "The complex format string gives more than one display format (c or p).")]
		[InlineData("jp", "The polar format (p) cannot be combined with the j format.")]
		[InlineData("pj", "The j format cannot be combined with the polar (p), vector (v) or degree (d) format.")]
		[InlineData("jv", "The vector format (v) cannot be combined with the j format.")]
		[InlineData("vv", "The complex format string gives the vector format (v) more than once.")]
		[InlineData("pdd", "The complex format string gives the degree format (d) more than once.")]
		[InlineData("jj", "The complex format string gives the j format more than once.")]
		[InlineData("ef", "The complex format string gives more than one number format (e, f, g, m, n or r).")]
		[InlineData("4c5", "The complex format string gives the precision more than once.")]
		[InlineData("18", "The precision of a complex format must be between 0 and 17.")]
		[InlineData("x", "The complex format string holds an invalid character.")]
		public void BadOrConflictingFormatIsRefusedWithItsMessage(string format, string message)
		{
			FormatException e = Assert.Throws<FormatException>(() => new Complex(1, 2).ToString(format));

			Assert.Equal(message, e.Message);
		}

		[Fact]
		public void ParseReadsEachForm()
		{
			Complex value = new Complex(1234.5, -0.0005);

			// Parse accepts i or j, spaces around the text, the vector form in parentheses, and
			// polar text in degrees or radians. The result of 2 @ 90 deg is only near 0 + 2i,
			// because cos 90° is not exactly zero in binary.
			Assert.Equal(new Complex(1, 2), Complex.Parse("1 + 2i"));
			Assert.Equal(new Complex(-1, -2), Complex.Parse(" -1 - 2j "));
			Assert.Equal(new Complex(1, 2), Complex.Parse("(1, 2)"));
			Near.Equal(new Complex(0, 2), Complex.Parse("2 @ 90 deg"));
			Near.Equal(Complex.FromPolarComplex(2, 1.5), Complex.Parse("(2, @1.5 rad)"));
			// Eight decimals are enough for 1234.5 and −0.0005 to parse back exactly.
			Assert.Equal(value, Complex.Parse(value.ToString("c8")));
		}

		[Fact]
		public void PolarTextParsesBackWithinItsPrecision()
		{
			Complex value = new Complex(1.5, -2.25);

			// Polar text keeps four decimals, so the round trip is checked within 1e-3. Note that
			// −0.9828 rad written in degrees is −56.3099.
			string degrees = value.ToString("pd");
			string vector = value.ToString("pv");

			Assert.Equal("2.7042 @ -56.3099 deg", degrees);
			Assert.Equal("(2.7042, @-0.9828 rad)", vector);
			Assert.True(EngMath.AlmostEquals(value, Complex.Parse(degrees), 1e-3, 1e-3));
			Assert.True(EngMath.AlmostEquals(value, Complex.Parse(vector), 1e-3, 1e-3));
		}

		/// <summary>
		/// Each of these inputs lacks something: the imaginary unit, the right operator, the
		/// closing parenthesis or the comma. All of them give the same generic message.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("1 + 2")]
		[InlineData("1 * 2i")]
		[InlineData("(1, 2")]
		[InlineData("(1 2)")]
		public void BadTextIsRefused(string text)
		{
			FormatException e = Assert.Throws<FormatException>(() => Complex.Parse(text));

			Assert.Equal("The string is not a valid complex number.", e.Message);
		}

		[Fact]
		public void NullTextIsRefused()
		{
			Assert.Throws<ArgumentNullException>(() => Complex.Parse(null));
		}

		[Fact]
		public void ComparersOrderTheirOwnWay()
		{
			// CompareTo orders by the real part first. So 1+5i ranks below 2+0i despite its larger
			// magnitude, and the imaginary part only settles a tie in the real part.
			Assert.True(new Complex(1, 5).CompareTo(new Complex(2, 0)) < 0);
			Assert.True(new Complex(1, 5).CompareTo(new Complex(1, 2)) > 0);
			Assert.Equal(0, new Complex(1, 5).CompareTo(new Complex(1, 5)));

			Assert.True(Complex.MagnitudeComparer.Compare(new Complex(3, 4), new Complex(0, -6)) < 0);
			// Both values have magnitude 5, yet the result is above zero, so equal magnitudes do
			// not make this comparer return zero.
			Assert.True(MagnitudeComparer.Default.Compare(new Complex(0, 5), new Complex(5, 0)) > 0);
			// Phase π/4 is compared against phase π. The next pair has the same phase, and the
			// larger magnitude ranks higher.
			Assert.True(Complex.PhaseComparer.Compare(new Complex(1, 1), new Complex(-1, 0)) < 0);
			Assert.True(PhaseComparer.Default.Compare(new Complex(2, 2), new Complex(1, 1)) > 0);
			Assert.True(Complex.ImaginaryComparer.Compare(new Complex(5, 1), new Complex(0, 2)) < 0);
			// With equal imaginary parts, the larger real part ranks higher.
			Assert.True(ImaginaryComparer.Default.Compare(new Complex(1, 2), new Complex(0, 2)) > 0);
			// Null ranks below any Complex, and two nulls compare as equal.
			Assert.True(MagnitudeComparer.Default.Compare(null, new Complex(0, 0)) < 0);
			Assert.Equal(0, PhaseComparer.Default.Compare(null, null));
		}

		[Fact]
		public void ArgumentThatIsNotComplexIsRefused()
		{
			Complex c = new Complex(1, 1);
			const string message = "The argument must be a Complex.";

			// StartsWith is used because an ArgumentException message can carry the parameter name
			// after the text.
			Assert.StartsWith(message, Assert.Throws<ArgumentException>(() => c.CompareTo(1.0)).Message);
			Assert.StartsWith(message, Assert.Throws<ArgumentException>(() => MagnitudeComparer.Default.Compare("1", c)).Message);
			Assert.StartsWith(message, Assert.Throws<ArgumentException>(() => PhaseComparer.Default.Compare(c, 1)).Message);
			Assert.StartsWith(message, Assert.Throws<ArgumentException>(() => ImaginaryComparer.Default.Compare(c, "1")).Message);
		}
	}
}
