using System;
using System.Runtime.InteropServices;

namespace EvriDex
{
	/// <summary>
	/// Event source interface of the map view control; its id is the connection point that
	/// _DDalraraMapViewEvents_EventProvider advises on. MouseDown is the control's stock mouse-down
	/// event, so it carries the stock DispId.
	/// </summary>
	[Guid("1BB8FC16-4A86-11D7-B583-000021E6FC8E")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _DDalraraMapViewEvents
	{
		[DispId(-605)]
		void MouseDown(short Button, short Shift, int x, int y);
	}

	/// <summary>
	/// Managed event view of _DDalraraMapViewEvents; subscribing goes through the event provider.
	/// </summary>
	[ComEventInterface(typeof(_DDalraraMapViewEvents), typeof(_DDalraraMapViewEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _DDalraraMapViewEvents_Event
	{
		event _DDalraraMapViewEvents_MouseDownEventHandler MouseDown;
	}

	[ComVisible(false)]
	public delegate void _DDalraraMapViewEvents_MouseDownEventHandler(short Button, short Shift, int x, int y);
}
