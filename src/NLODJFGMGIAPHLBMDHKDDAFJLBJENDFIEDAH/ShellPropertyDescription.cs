using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using AFDCGJHEBEDGJPOPPCKEAFCPMNLCGBMFBPIM;
using NLODJFGMGIAPHLBMDHKDDAFJLBJENDFIEDAH;

namespace NLODJFGMGIAPHLBMDHKDDAFJLBJENDFIEDAH
{
	/// <summary>
	/// Holds one shell property's key together with its names, value type and display options.
	/// </summary>
	public class ShellPropertyDescription : IDisposable
	{
		/// <summary>
		/// Stored as object and cast back in GetNativePropertyDescription, so a non-null value of
		/// any other type makes that cast throw.
		/// </summary>
		private object nativePropertyDescription;

		/// <summary>
		/// Name fields are held as object and cast to string in their getters; a null field yields
		/// null rather than an exception.
		/// </summary>
		private object canonicalName;

		private HBJAJCMBKIKGOOEJAOLILEBCPJBINLKPCBKN propertyKey;

		private object displayName;

		private object editInvitation;

		/// <summary>
		/// The options are nullable so an unset value differs from zero; their getters read .Value
		/// and throw InvalidOperationException while the field is null.
		/// </summary>
		private VarEnum? varEnumType;

		private CFGBBMKAPEMGPJOLHODPKBFAHCPMJPJNGCBN? displayType;

		private IMNMCDKHCPALFMBBJCCBAIJMLAAAFPPIGBEP? aggregationTypes;

		private uint? defaultColumnWidth;

		private AMOPCHFDBCFBPLPJCEMEMFFIPMDIHEBHHOPL? typeFlags;

		private BGIPEIKEMJCDJHOPFOIEADOKEEKNMMNEJHNK? viewFlags;

		private Type valueType;

		private ReadOnlyCollection<EJAKFHBEHOMCMFPNEEHGFDLLDDOMMHNIHGOJ> propertyEnumTypes;

		private FMCJMFIPPIBONBEDFNNDBEKHBHFFPGGAIBKL? columnState;

		private HBJEJNIJIILMBCMAEHBHANFPIOBPOFNAHJFF? conditionType;

		private ONFGEHEHPLNIDIEIPEICIGEKLOGCADELEAKB? conditionOperation;

		private AHBEFIOIOPPLIMLANKBPMPHPLGBJGFJHFMKK? groupingRange;

		private BGEHNDHFPOLGAKPLLLLJEGFLMFNJONJONPEB? sortDescription;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetCanonicalName()
		{
			return (string)canonicalName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public HBJAJCMBKIKGOOEJAOLILEBCPJBINLKPCBKN GetPropertyKey()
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
		public CFGBBMKAPEMGPJOLHODPKBFAHCPMJPJNGCBN GetDisplayType()
		{
			return displayType.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public uint GetDefaultColumnWidth()
		{
			return defaultColumnWidth.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public IMNMCDKHCPALFMBBJCCBAIJMLAAAFPPIGBEP GetAggregationTypes()
		{
			return aggregationTypes.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public ReadOnlyCollection<EJAKFHBEHOMCMFPNEEHGFDLLDDOMMHNIHGOJ> GetPropertyEnumTypes()
		{
			return propertyEnumTypes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public FMCJMFIPPIBONBEDFNNDBEKHBHFFPGGAIBKL GetColumnState()
		{
			return columnState.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public HBJEJNIJIILMBCMAEHBHANFPIOBPOFNAHJFF GetConditionType()
		{
			return conditionType.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public ONFGEHEHPLNIDIEIPEICIGEKLOGCADELEAKB GetConditionOperation()
		{
			return conditionOperation.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public AHBEFIOIOPPLIMLANKBPMPHPLGBJGFJHFMKK GetGroupingRange()
		{
			return groupingRange.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public BGEHNDHFPOLGAKPLLLLJEGFLMFNJONJONPEB GetSortDescription()
		{
			return sortDescription.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public AMOPCHFDBCFBPLPJCEMEMFFIPMDIHEBHHOPL GetTypeFlags()
		{
			return typeFlags.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public BGIPEIKEMJCDJHOPFOIEADOKEEKNMMNEJHNK GetViewFlags()
		{
			return viewFlags.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetIsValid()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ShellPropertyDescription(HBJAJCMBKIKGOOEJAOLILEBCPJBINLKPCBKN key)
		{
			propertyKey = key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal PMHJBKHCAKHOJMKJGHPDJEFNOGFPFCFOIPNJ GetNativePropertyDescription()
		{
			return (PMHJBKHCAKHOJMKJGHPDJEFNOGFPFCFOIPNJ)nativePropertyDescription;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Dispose(true);
			// Called after Dispose(true) so a finalizer added in a subclass does not repeat the
			// cleanup.
			GC.SuppressFinalize(this);
		}
	}
}
