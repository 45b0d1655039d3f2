using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxEvriDex
{
	/// <summary>
	/// Windows Forms host of the map view ActiveX control (DalraraMapViewClass). Members reach the
	/// control once its window is created; before that they throw InvalidActiveXStateException.
	/// </summary>
	[AxHost.Clsid("{1bb8fc17-4a86-11d7-b583-000021e6fc8e}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("MouseDownEvent")]
	public class AxDalraraMapView : AxHost
	{
		private EvriDex._DDalraraMapView ocx;
		private AxDalraraMapViewEventMulticaster eventMulticaster;
		private AxHost.ConnectionPointCookie cookie;

		public AxDalraraMapView()
			: base("1bb8fc17-4a86-11d7-b583-000021e6fc8e")
		{
		}

		/// <summary>
		/// Raised when a mouse button goes down on the control; sender is this wrapper.
		/// </summary>
		public event _DDalraraMapViewEvents_MouseDownEventHandler MouseDownEvent;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual EvriDex.IDalraraMap Map
		{
			get
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("Map", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Map;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int CurrentTool
		{
			get
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("CurrentTool", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CurrentTool;
			}
			set
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("CurrentTool", ActiveXInvokeKind.PropertySet);
				}
				ocx.CurrentTool = value;
			}
		}

		public virtual void Redraw()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Redraw", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Redraw();
		}

		public virtual void ZoomToFullExtent()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ZoomToFullExtent", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ZoomToFullExtent();
		}

		public virtual bool LoadMapByName(string mapName)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("LoadMapByName", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.LoadMapByName(mapName);
		}

		/// <summary>
		/// Connects the multicaster to the control's event connection point.
		/// </summary>
		protected override void CreateSink()
		{
			eventMulticaster = new AxDalraraMapViewEventMulticaster(this);
			cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvriDex._DDalraraMapViewEvents));
		}

		protected override void DetachSink()
		{
			if (cookie != null)
			{
				cookie.Disconnect();
				cookie = null;
			}
		}

		protected override void AttachInterfaces()
		{
			ocx = (EvriDex._DDalraraMapView)GetOcx();
		}

		internal void RaiseOnMouseDownEvent(object sender, _DDalraraMapViewEvents_MouseDownEvent e)
		{
			if (MouseDownEvent != null)
			{
				MouseDownEvent(sender, e);
			}
		}
	}

	public delegate void _DDalraraMapViewEvents_MouseDownEventHandler(object sender, _DDalraraMapViewEvents_MouseDownEvent e);

	/// <summary>
	/// Mouse-down data as the control reports it: button and shift are bit masks (1 left, 2 right,
	/// 4 middle; 1 Shift, 2 Ctrl, 4 Alt), x and y are in pixels within the control.
	/// </summary>
	public class _DDalraraMapViewEvents_MouseDownEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		public _DDalraraMapViewEvents_MouseDownEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}
}
