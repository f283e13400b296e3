namespace DRADEREX.Common
{
	/// <summary>
	/// A method that takes no parameters and returns no value.
	/// </summary>
	public delegate void VoidDelegate();
}
