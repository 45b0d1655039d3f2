using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	/// <summary>
	/// One layer of the map. The type library's interface id is not at hand, so the interface is
	/// declared on the IDispatch id and its members are bound by name.
	/// </summary>
	[Guid("00020400-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ILayer
	{
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		bool Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// A dynamic layer holds objects added at run time and is redrawn with the dynamic layers.
		/// </summary>
		bool Dynamic
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		bool Working
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Adds a point, line or text object; Parameters takes CreateParameters values. Returns the
		/// id of the new object in the layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Add([MarshalAs(UnmanagedType.IDispatch)] object Object, int Parameters);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Clear();
	}
}
