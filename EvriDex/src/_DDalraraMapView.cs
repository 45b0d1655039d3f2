using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	/// <summary>
	/// Dispatch interface of the map view control, the default interface of DalraraMapViewClass.
	/// The type library's interface id is not at hand, so the interface is declared on the IDispatch
	/// id: the cast from the control always succeeds, members with a DispId are called by it and the
	/// others are bound by name.
	/// </summary>
	[Guid("00020400-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DDalraraMapView
	{
		/// <summary>
		/// The map object drawn by the view; layers, extent and coordinate conversions go through it.
		/// </summary>
		IDalraraMap Map
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Mouse tool of the view (none, zoom by rectangle, zoom in, zoom out, pan, change center).
		/// </summary>
		int CurrentTool
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool LoadMap([MarshalAs(UnmanagedType.BStr)] string MapFileName);
		[DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Redraw();
		[DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ZoomToFullExtent();
		[DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ClearSelection();
		[DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool AttachPreview([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
		[DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool LoadMapByName([MarshalAs(UnmanagedType.BStr)] string MapName);
		[DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool SelectMap();
		[DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ShowObjectInfo();
		[DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void HideObjectInfo();
		[DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RedrawDynamicLayers();
		[DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool SelectByFilter([MarshalAs(UnmanagedType.BStr)] string LayerName, [MarshalAs(UnmanagedType.BStr)] string Filter, short Visible);
		[DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool SelectByRecordID([MarshalAs(UnmanagedType.BStr)] string LayerName, int RecordID, short Visible);
		[DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool SelectByPoint([MarshalAs(UnmanagedType.BStr)] string LayerName, int x, int y, short OnlyOne, short Visible);
		[DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ZoomToSelection();
		[DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SelectLayerDialog();
		[DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AboutBox();
	}

	/// <summary>
	/// The control's coclass seen as an interface: the default interface with the event source.
	/// </summary>
	[Guid("00020400-0000-0000-C000-000000000046")]
	[ComImport]
	[CoClass(typeof(DalraraMapViewClass))]
	public interface DalraraMapView : _DDalraraMapView, _DDalraraMapViewEvents_Event
	{
	}
}
