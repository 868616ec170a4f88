using System.Globalization;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class ComplexTests
	{
		[Fact]
		public void PolarTextParsesBackWithinItsPrecision()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Complex value = new Complex(1.5, -2.25);

			string degrees = value.ToString("pd");
			string vector = value.ToString("pv");

			Assert.Equal("2.7042 @ -56.3099 deg", degrees);
			Assert.Equal("(2.7042, @-0.9828 rad)", vector);
			Assert.True(EngMath.AlmostEquals(value, Complex.Parse(degrees), 1e-3, 1e-3));
			Assert.True(EngMath.AlmostEquals(value, Complex.Parse(vector), 1e-3, 1e-3));
		}
	}
}
