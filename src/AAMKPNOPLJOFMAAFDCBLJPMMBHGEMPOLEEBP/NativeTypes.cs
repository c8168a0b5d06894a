namespace AAMKPNOPLJOFMAAFDCBLJPMMBHGEMPOLEEBP
{
	/// <summary>
	/// The result code that the COM methods return.
	/// </summary>
	internal enum BFECFGMNHIIKCIDFDNDFLBICLJAKMGIILKKA
	{
	}

	/// <summary>
	/// The property value handed to a condition.
	/// </summary>
	internal class ADDLCHGFENFPKHFGGMNOOHMNCEMEBKJNDHNM
	{
	}
}
