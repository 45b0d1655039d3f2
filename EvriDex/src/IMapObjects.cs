using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	// Objects a layer holds, renderers, and the query and route objects of the map. The type
	// library's interface ids are not at hand, so each interface is declared on the IDispatch id and
	// its members are bound by name.

	/// <summary>
	/// Text placed at a map point (x longitude, y latitude) and drawn with a text marker symbol.
	/// </summary>
	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITextObject
	{
		double x { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		double y { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		string Label { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		ITextMarkerSymbol TextMarkerSymbol { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPolygonObject
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICircle
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IGroupRenderer
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISimpleRenderer
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISimpleLabelRenderer
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IFilter
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IFields
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITableDesc
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IRoute
	{
	}
}
