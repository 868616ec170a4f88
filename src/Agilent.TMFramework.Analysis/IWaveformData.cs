namespace Agilent.TMFrameworkInternal
{
	/// <summary>
	/// Provides access to the waveform's data
	/// </summary>
	/// <remarks>
	/// <para>
	/// The types which implement this interface provide access to waveform data for analysis purposes.
	/// </para>
	/// </remarks>
	/// <threadsafety static="true" instance="false" />
	public interface IWaveformData
	{
		/// <summary>
		/// Gets the Y (of the XY pair) data of the waveform.
		/// </summary>
		/// <value>
		/// Gets a double array, the Y (of the XY pair) data of the waveform.
		/// </value>
		double[] YData {get;}
		/// <summary>
		/// Gets the start time of the waveform.
		/// </summary>
		/// <value>
		/// Gets a double containing the first x value in the waveform.
		/// </value>
		double StartTime {get;}
		/// <summary>
		/// Gets the time between points in the waveform.
		/// </summary>
		/// <value>
		/// Gets a double representing the time between consecutive waveform data points.
		/// </value>
		double TimeBetweenPoints {get;}
	}
}
