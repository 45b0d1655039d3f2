using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	// Symbols the map's objects are drawn with. The type library's interface ids are not at hand, so
	// each interface is declared on the IDispatch id and its members are bound by name. Colours are
	// OLE colour values (red in the low byte).

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISimpleLineSymbol
	{
		int Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// A SimpleLineJoinStyle value.
		/// </summary>
		int JoinStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// A SimpleLineCapStyle value.
		/// </summary>
		int CapStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		double Transparency { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		bool Antialiasing { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISimpleMarkerSymbol
	{
		/// <summary>
		/// A SimpleMarkerBaseSymbols value.
		/// </summary>
		int MarkerType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// Marker drawn from an image file, placed so that its hot spot lies on the point.
	/// </summary>
	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IRasterMarkerSymbol
	{
		int SizeX { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int SizeY { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int HotSpotX { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int HotSpotY { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Full path of the image file.
		/// </summary>
		string Image { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Returns a new symbol with the same settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Clone();
	}

	/// <summary>
	/// Text label symbol: font colour, outline and blockout (background) colours, and the interval
	/// between the text and its frame.
	/// </summary>
	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITextMarkerSymbol
	{
		int FontColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		double Transparency { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		bool Antialiasing { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int Outline { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int Interval { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		int Blockout { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDalraraStdMarkerSymbol
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISimplePolygonSymbol
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITextSymbol
	{
	}

	[Guid("00020400-0000-0000-C000-000000000046"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITrueTypeMarkerSymbol
	{
	}
}
