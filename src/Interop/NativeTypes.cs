namespace Interop
{
	/// <summary>
	/// The result code that the COM methods return.
	/// </summary>
	internal enum HResult
	{
	}

	/// <summary>
	/// The property value handed to a condition.
	/// </summary>
	internal class PropVariant
	{
	}
}
