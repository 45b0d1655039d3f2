/*
 * Declares a late-bound COM dispatch interface over a layer's recordset. Through it, managed code
 * reads and sets paging, sort, grouping, filter and cursor state, and walks rows with the Move
 * methods. Every member is marked InternalCall with a DispId, so the runtime turns each call into
 * an IDispatch::Invoke on the COM object using that DispId. The member names matter only to
 * managed callers. Field values cross as VARIANTs, so a boxed value of any VARIANT-compatible type
 * can be passed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	/// <summary>
	/// The Guid must match the interface identifier the COM server registers. Changing it, or
	/// removing ComImport, breaks the cast from a returned COM object to this interface.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("2A5F44C2-7484-11D6-B649-000021E6FC8E")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ILayerRecordset
	{
		/// <summary>
		/// DispIds here do not follow declaration order: Sort is 1, GroupBy is 2, PageSize is 3.
		/// The DispId, not the position in the interface, decides which COM member is invoked, so
		/// moving members around changes nothing, but renumbering them does.
		/// </summary>
		[DispId(4)]
		int MaxCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		IFields Fields
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}

		[DispId(6)]
		ITableDesc TableDesc
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			set;
		}

		[DispId(7)]
		bool BOF
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			set;
		}

		[DispId(8)]
		bool EOF
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			set;
		}

		[DispId(9)]
		bool IsOpen
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			set;
		}

		[DispId(10)]
		IFilter Filter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			set;
		}

		[DispId(11)]
		IEnvelope Envelope
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			set;
		}

		[DispId(12)]
		int RecordID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			set;
		}

		[DispId(1)]
		string Sort
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(3)]
		int PageSize
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		[DispId(13)]
		int PageCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			set;
		}

		[DispId(14)]
		int AbsolutePage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			set;
		}

		[DispId(2)]
		string GroupBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Close();

		/// <summary>
		/// Each Move method hands back the COM method's bool result. Callers test it, or read BOF
		/// and EOF, to decide when to stop walking the rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		bool MoveFirst();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		bool MoveNext();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(18)]
		bool MovePrevious();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		bool MoveLast();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		bool MoveTo(int RecordID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		bool Open();

		/// <summary>
		/// Both index and the result are marshaled as VARIANTs. Any VARIANT-compatible boxed value
		/// can be supplied, and the returned value arrives boxed in an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetFieldValue([MarshalAs(UnmanagedType.Struct)] object index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(23)]
		void SetFieldValue([MarshalAs(UnmanagedType.Struct)] object index, [MarshalAs(UnmanagedType.Struct)] object Value);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(24)]
		void Update();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		double DistanceTo(double x, double y, short MapUnits);

		/// <summary>
		/// The name comes back as a BSTR, which the marshaler converts to a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(26)]
		string GetName();
	}
}
