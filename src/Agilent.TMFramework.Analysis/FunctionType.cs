namespace Agilent.TMFrameworkInternal
{
	/// <summary>
	/// Specifies waveform shape data (enumeration) to be used by the <see cref="FunctionWaveformGenerator.FunctionType"/> property.
	/// </summary>
	public enum FunctionType
	{
		/// <summary>
		/// This function returns a sinusoid wave.
		/// </summary>
		Sine,
		/// <summary>
		/// This function returns a cosine wave.
		/// </summary>
		Cosine,
		/// <summary>
		/// This function returns a square wave.
		/// </summary>
		Square,
		/// <summary>
		/// This function returns a triangle wave.
		/// </summary>
		Triangle,
		/// <summary>
		/// This function returns a positive ramp. (A sawtooth up)
		/// </summary>
		PositiveRamp,
		/// <summary>
		/// This function returns a negative ramp. (A sawtooth down)
		/// </summary>
		NegativeRamp,
	}
}
