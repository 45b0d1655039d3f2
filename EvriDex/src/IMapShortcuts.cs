/*
 * Declares a small dispatch interface that lists map shortcuts by index. Count gives the number of
 * entries, and MapName and MapFileName return the name and file name at an index as BSTRs
 * converted to managed strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("2C04FAC0-7940-11D6-B649-000021E6FC8E")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMapShortcuts
	{
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string MapName(int index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string MapFileName(int index);
	}
}
