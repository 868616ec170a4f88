namespace Agilent.TMFrameworkInternal
{
	/// <summary>
	/// Specifies the MapType to be associated with the <see cref="Spectrum"/> object.
	/// </summary>
	public enum MapType
	{
		/// <summary>
		/// Linear mapping, where x distances will be equal in length.
		/// </summary>
		Linear,
		/// <summary>
		/// Logarithmic base 10 mapping, where x distances vary as the log base 10 of each distance (x axis value).
		/// Note that the start frequency value must not equal 0.
		/// </summary>
		Log,
	}
}
