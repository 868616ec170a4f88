/*
 * Uses EngineeringFormatter as the provider for string.Format. A and S choose an SI prefix,
 * written as a symbol or as a word, and M and m choose an exponent that is a multiple of three. A
 * t suppresses the space and the exponent padding. Other formats fall through to ordinary double
 * formatting.
 */
using System;
using System.Globalization;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class EngineeringFormatterTests
	{
		public EngineeringFormatterTests()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		[Theory]
		[InlineData("{0:A4}", 12346.0, "12.35 k")]
		[InlineData("{0:A4}", -0.0005, "-500.0 \u00b5")]
		[InlineData("{0:A}", 999.96, "1.000 k")]
		[InlineData("{0:A4}", 0.0, "0.000 ")]
		[InlineData("{0:At3}", 2.5e-9, "2.50n")]
		[InlineData("{0:S4}", 4.7e6, "4.700 mega")]
		[InlineData("{0:St3}", 0.033, "33.0milli")]
		[InlineData("{0:A4}", 1e30, "1.000E+030")]
		[InlineData("{0:M4}", 12346.0, "12.35E+003")]
		[InlineData("{0:m4}", 0.0005, "500.0e-006")]
		[InlineData("{0:Mt4}", 12346.0, "12.35E3")]
		[InlineData("{0:mt2}", 0.0005, "500e-6")]
		[InlineData("{0:F2}", 3.14159, "3.14")]
		[InlineData("{0}", 3.5, "3.5")]
		[InlineData("{0:A4}", double.NaN, "NaN")]
		public void FormatsWithSiPrefixesOrEngineeringExponents(string format, double value, string expected)
		{
			Assert.Equal(expected, string.Format(EngineeringFormatter.Default, format, value));
		}

		[Fact]
		public void ZeroSignificantDigitsAreRefusedWithTheMessage()
		{
			FormatException e = Assert.Throws<FormatException>(() => string.Format(EngineeringFormatter.Default, "{0:A0}", 1.0));

			Assert.Equal("The number of significant digits must be at least 1.", e.Message);
		}
	}
}
