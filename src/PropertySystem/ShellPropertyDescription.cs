/*
 * Holds descriptive metadata for one shell property, identified by a PropertyKey, and returns it
 * through getter methods. The internal constructor records only the key and leaves every other
 * field at its default. As a result, the string getters return null, and the getters backed by
 * nullable fields throw InvalidOperationException through Nullable.Value while their field is
 * empty. Disposal follows the standard IDisposable pattern, with a virtual Dispose(bool) hook.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using Taskbar;
using PropertySystem;

namespace PropertySystem
{
	public class ShellPropertyDescription : IDisposable
	{
		/// <summary>
		/// Stored as object and cast to IPropertyDescription on read, so a null field yields null
		/// and an object of another type raises InvalidCastException.
		/// </summary>
		private object nativePropertyDescription;

		/// <summary>
		/// Text values are kept as object and cast to string on return; the cast passes null
		/// through instead of throwing.
		/// </summary>
		private object canonicalName;

		private PropertyKey propertyKey;

		private object displayName;

		private object editInvitation;

		/// <summary>
		/// Nullable so that an absent value differs from the enum's zero member; every matching
		/// getter reads .Value and so throws when nothing is stored.
		/// </summary>
		private VarEnum? varEnumType;

		private PropertyDisplayType? displayType;

		private PropertyAggregationType? aggregationTypes;

		private uint? defaultColumnWidth;

		private PropertyTypeOptions? typeFlags;

		private PropertyViewOptions? viewFlags;

		private Type valueType;

		private ReadOnlyCollection<ShellPropertyEnumType> propertyEnumTypes;

		private PropertyColumnStateOptions? columnState;

		private PropertyConditionType? conditionType;

		private PropertyConditionOperation? conditionOperation;

		private PropertyGroupingRange? groupingRange;

		private PropertySortDescription? sortDescription;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetCanonicalName()
		{
			return (string)canonicalName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyKey GetPropertyKey()
		{
			return propertyKey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetDisplayName()
		{
			return (string)displayName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetEditInvitation()
		{
			return (string)editInvitation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public VarEnum GetVarEnumType()
		{
			return varEnumType.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Type GetValueType()
		{
			return valueType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyDisplayType GetDisplayType()
		{
			return displayType.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public uint GetDefaultColumnWidth()
		{
			// A stored width of zero is returned as zero; only a missing value throws.
			return defaultColumnWidth.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyAggregationType GetAggregationTypes()
		{
			return aggregationTypes.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public ReadOnlyCollection<ShellPropertyEnumType> GetPropertyEnumTypes()
		{
			// Hands out the stored collection reference itself, or null when none is stored.
			return propertyEnumTypes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyColumnStateOptions GetColumnState()
		{
			return columnState.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyConditionType GetConditionType()
		{
			return conditionType.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyConditionOperation GetConditionOperation()
		{
			return conditionOperation.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyGroupingRange GetGroupingRange()
		{
			return groupingRange.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertySortDescription GetSortDescription()
		{
			return sortDescription.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyTypeOptions GetTypeFlags()
		{
			return typeFlags.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PropertyViewOptions GetViewFlags()
		{
			return viewFlags.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetIsValid()
		{
			// Returns true whether or not any descriptive field is populated.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ShellPropertyDescription(PropertyKey key)
		{
			propertyKey = key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal IPropertyDescription GetNativePropertyDescription()
		{
			return (IPropertyDescription)nativePropertyDescription;
		}

		/// <summary>
		/// Dispose() passes true; this base body releases nothing, so any cleanup comes from an
		/// override.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// SuppressFinalize runs only after Dispose(true) returns, so if cleanup throws,
			// finalization is not suppressed.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
