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
	}
}
