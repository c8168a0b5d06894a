namespace PropertySystem
{
	/// <summary>
	/// The key that names one shell property.
	/// </summary>
	public struct PropertyKey
	{
	}

	internal interface IPropertyStore
	{
	}

	internal interface IPropertyDescription
	{
	}

	public class ShellPropertyEnumType
	{
	}

	public enum PropertyDisplayType
	{
	}

	public enum PropertyAggregationType
	{
	}

	public enum PropertyColumnStateOptions
	{
	}

	public enum PropertyConditionType
	{
	}

	public enum PropertyConditionOperation
	{
	}

	public enum PropertyGroupingRange
	{
	}

	public enum PropertySortDescription
	{
	}

	public enum PropertyTypeOptions
	{
	}

	public enum PropertyViewOptions
	{
	}
}
