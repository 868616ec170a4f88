namespace Agilent.TMFrameworkInternal
{
	/// <summary>
	/// Represents the method that handles the <see cref="Agilent.TMFrameworkInternal.ProgressUpdateEventArgs">ProgressUpdateEventArgs</see>.
	/// </summary>
	public delegate void ProgressUpdateEventHandler(object sender, ProgressUpdateEventArgs e);
}
