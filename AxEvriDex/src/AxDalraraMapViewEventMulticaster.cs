/*
 * Receives mouse-down events from the COM map view interface and forwards each one, wrapped in an
 * event-argument object, to the owning AxDalraraMapView.
 */
using System;
namespace AxEvriDex
{
	
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxDalraraMapViewEventMulticaster : EvriDex._DDalraraMapViewEvents
	{
		
		private AxDalraraMapView parent;
		
		public AxDalraraMapViewEventMulticaster(AxDalraraMapView parent)
		{
			this.parent = parent;
		}
		public virtual void MouseDown(System.Int16 button, System.Int16 shift, System.Int32 x, System.Int32 y)
		{
			_DDalraraMapViewEvents_MouseDownEvent e = new _DDalraraMapViewEvents_MouseDownEvent(button, shift, x, y);
			// The parent is passed as sender, so handlers see the control rather than this sink.
			parent.RaiseOnMouseDownEvent(parent, e);
		}
	}
}
