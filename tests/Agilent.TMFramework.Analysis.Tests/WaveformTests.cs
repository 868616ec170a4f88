using System.Globalization;
using Agilent.TMFrameworkInternal;
using Xunit;

namespace Agilent.TMFramework.Analysis.Tests
{
	public class WaveformTests
	{
		[Fact]
		public void ToStringGivesTimesInEngineeringUnits()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Waveform waveform = new Waveform(new double[] { 1.5, -2 }, 0.001, 0.0005);

			Assert.Equal("Waveform: Length=2, StartTime=1.000 msec, TimeBetweenPoints=500.0 \u00b5sec, y[0]=1.5, y[1]=-2", waveform.ToString());
		}
	}
}
