/*
 * Connects a COM map-view control to .NET. The control's class is imported as a COM object: the
 * runtime forwards each extern member to the native control and passes through its DISPID and
 * marshaling rules. The sink helper is the .NET object that implements the control's event
 * interface. When the control raises MouseDown on it, the sink invokes whatever delegate is stored
 * in its public field.
 */
namespace EvriDex
{
    /// <summary>
    /// SinkHelper class for explicit event interface _DDalraraMapViewEvents_Event.
    /// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _DDalraraMapViewEvents_SinkHelper : _DDalraraMapViewEvents
	{
		/// <summary>
		/// Single delegate slot that MouseDown forwards to. It is public, so whoever sets up the
		/// sink assigns it directly, and null means nobody is listening.
		/// </summary>
		public  _DDalraraMapViewEvents_MouseDownEventHandler m_MouseDownDelegate;
		/// <summary>
		/// In the COM connection-point convention, this holds the cookie returned when the sink is
		/// advised, so the same connection can later be unadvised. Zero means no connection has
		/// been recorded yet.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Called from the COM side with the button and modifier codes and the control-relative x
		/// and y as the native control supplies them.
		/// </summary>
		public void MouseDown(short Button, short Shift, int x, int y)
		{
			// The null check lets a MouseDown with no subscriber simply return instead of throwing
			// a NullReferenceException back into the native caller.
			if (m_MouseDownDelegate != null)
				m_MouseDownDelegate(Button, Shift, x, y);
			return;
		}

		/// <summary>
		/// Being internal, sinks can only be created inside this assembly. Starting from a zero
		/// cookie and a null delegate gives a sink that ignores events until it is wired up.
		/// </summary>
		internal _DDalraraMapViewEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_MouseDownDelegate = null;
		}

	}
}

namespace EvriDex
{
    /// <remarks>
    /// The DalraraMapView.Class is a CoClass. Use the interface DalraraMapView instead.
    /// </remarks>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.Guid("1BB8FC17-4A86-11D7-B583-000021E6FC8E")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("EvriDex._DDalraraMapViewEvents\0\0")]
    [System.Runtime.InteropServices.ComImport]
    public class DalraraMapViewClass : _DDalraraMapView, DalraraMapView, _DDalraraMapViewEvents_Event
    {
        /// <summary>
        /// Read-only: there is no setter, so callers can query the map object but cannot replace it
        /// through this property. The interface marshaling hands back a COM interface pointer
        /// wrapped as IDalraraMap.
        /// </summary>
        public virtual extern IDalraraMap Map { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        /// <summary>
        /// Both accessors are extern, so reads and writes go straight to the native control; any
        /// range checking happens there, not here.
        /// </summary>
        public virtual extern int CurrentTool { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Adding or removing a handler is routed through _DDalraraMapViewEvents_Event. The event
        /// interface is named in ComSourceInterfaces, whose string is a null-separated list ended
        /// by a double null.
        /// </summary>
        public virtual extern event _DDalraraMapViewEvents_MouseDownEventHandler MouseDown;
        /// <summary>
        /// PreserveSig makes the native return value come back as is, so a false from LoadMap is a
        /// plain result rather than an exception. The same attribute is applied to every method
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LoadMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string MapFileName);
        [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Redraw();
        [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ZoomToFullExtent();
        [System.Runtime.InteropServices.DispId(8), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelection();
        /// <summary>
        /// The ComAliasName marks hWnd as OLE_HANDLE, so the window handle crosses the boundary as
        /// a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool AttachPreview([System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        [System.Runtime.InteropServices.DispId(10), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LoadMapByName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string MapName);
        [System.Runtime.InteropServices.DispId(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SelectMap();
        [System.Runtime.InteropServices.DispId(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowObjectInfo();
        [System.Runtime.InteropServices.DispId(13), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HideObjectInfo();
        [System.Runtime.InteropServices.DispId(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RedrawDynamicLayers();
        /// <summary>
        /// LayerName and Filter are marshaled as BSTRs. Visible is passed through as a raw short,
        /// with no conversion on the .NET side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SelectByFilter([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filter, short Visible);
        [System.Runtime.InteropServices.DispId(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SelectByRecordID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerName, int RecordID, short Visible);
        /// <summary>
        /// x and y are ints and OnlyOne and Visible are shorts; like every other argument here,
        /// they go to the control with no validation in .NET.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SelectByPoint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LayerName, int x, int y, short OnlyOne, short Visible);
        [System.Runtime.InteropServices.DispId(18), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ZoomToSelection();
        /// <summary>
        /// The BStr return marshaling turns the native string into a .NET string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string SelectLayerDialog();
        /// <summary>
        /// DispId -552 is the standard OLE dispatch ID for a control's about box, so containers can
        /// find this method without knowing its name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-552), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
}
