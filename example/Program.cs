using System;
using Agilent.TMFrameworkInternal;

namespace Agilent.TMFramework.Analysis.Example
{
	/// <summary>
	/// A short example of the library, used as a caller uses it.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			// A 1 kHz sine of amplitude 2, eight points a quarter of a millisecond apart.
			FunctionWaveformGenerator generator = new FunctionWaveformGenerator(FunctionType.Sine, 1000, Math.PI / 4, 2, 0, 8, 0, 0.00175);
			Waveform waveform = generator.GenerateWaveform();
			Console.WriteLine(waveform);
			Console.WriteLine("min {0:F4}, max {1:F4}", waveform.GetMinValue(), waveform.GetMaxValue());
			Console.WriteLine("scaled by 0.5, plus 1: max {0:F4}", (waveform * 0.5 + 1).GetMaxValue());

			Spectrum spectrum = new Spectrum(new Complex[] { new Complex(1, 1), new Complex(-3, 0.5), new Complex(0, 2) }, 1e6, 3e6);
			Console.WriteLine("spectrum maximum by magnitude: {0}", spectrum.GetMaxValue(Complex.MagnitudeComparer));

			Complex value = Complex.Parse("3 + 4i");
			Console.WriteLine("{0} = {1}", value, value.ToString("pd"));
			Console.WriteLine(string.Format(EngineeringFormatter.Default, "2.45e9 Hz = {0:A4}Hz", 2.45e9));

			long start = Timing.CounterValue;
			Timing.Delay(10000);
			double elapsed = Timing.CalculateElapsedSeconds(start, Timing.CounterValue);
			Console.WriteLine(string.Format(EngineeringFormatter.Default, "Timing.Delay(10000 us) took {0:A4}s", elapsed));
		}
	}
}
