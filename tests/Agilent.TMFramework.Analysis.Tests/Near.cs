/*
 * Assertion helpers that compare computed values to nine decimal places, part by part or element
 * by element.
 */
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	/// <summary>
	/// Tolerant comparisons of computed values.
	/// </summary>
	internal static class Near
	{
		internal static void Equal(Complex expected, Complex actual)
		{
			Assert.Equal(expected.Real, actual.Real, 9);
			Assert.Equal(expected.Imaginary, actual.Imaginary, 9);
		}

		/// <summary>
		/// Converts a System.Numerics result part by part, so it can be compared with the library's
		/// Complex.
		/// </summary>
		internal static void Equal(System.Numerics.Complex expected, Complex actual)
		{
			Equal(new Complex(expected.Real, expected.Imaginary), actual);
		}

		internal static void Equal(double[] expected, double[] actual)
		{
			// Lengths are compared first, so a short actual array fails on length and not on an
			// index.
			Assert.Equal(expected.Length, actual.Length);
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], actual[i], 9);
		}
	}
}
