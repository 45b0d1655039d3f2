/*
 * Declares the dispatch interface for a line shape made of one or more parts, each holding an
 * ordered list of points addressed by part and point index. Points are passed in as IDispatch
 * objects or appended by coordinates with AddXY, and are read back as IPointObject. Length takes a
 * map-unit code as a short.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("7E8E70AA-7896-11D6-B649-000021E6FC8E")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ILineObject
	{
		[DispId(1)]
		int PartCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		/// <summary>
		/// Symbol is typed object, so any value the COM property accepts is marshaled as a VARIANT.
		/// </summary>
		[DispId(2)]
		object Symbol
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[DispId(13)]
		int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			set;
		}

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int GetPointCount(int PartIndex);

		/// <summary>
		/// Add and AddXY take no part index. SetPoint, Insert, Remove and GetPoint, by contrast,
		/// address a point by part index and point index together.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		bool Add([MarshalAs(UnmanagedType.IDispatch)] object PointObject);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Clear();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool Remove(int PartIndex, int PointIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		bool AddPart();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		bool AddXY(double x, double y);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool SetPoint([MarshalAs(UnmanagedType.IDispatch)] object PointObject, int PartIndex, int PointIndex);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Insert([MarshalAs(UnmanagedType.IDispatch)] object PointObject, int PartIndex, int PointIndex);

		/// <summary>
		/// The point is returned as an interface pointer typed IPointObject, so no cast is needed,
		/// unlike the IDispatch point arguments that go in.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPointObject GetPoint(int PartIndex, int PointIndex);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		double Length(short MapUnits);
	}
}
