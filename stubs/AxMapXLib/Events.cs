// Stand-in for the MapX control's Windows Forms wrapper (the control is Windows-only); event data and handlers of the events the code handles.
namespace AxMapXLib
{
    public delegate void CMapXEvents_MouseDownEventHandler(object sender, CMapXEvents_MouseDownEvent e);
    public delegate void CMapXEvents_MouseMoveEventHandler(object sender, CMapXEvents_MouseMoveEvent e);
    public delegate void CMapXEvents_MouseUpEventHandler(object sender, CMapXEvents_MouseUpEvent e);
    public delegate void CMapXEvents_ToolUsedEventHandler(object sender, CMapXEvents_ToolUsedEvent e);
    public delegate void CMapXEvents_PolyToolUsedEventHandler(object sender, CMapXEvents_PolyToolUsedEvent e);
    public delegate void CMapXEvents_ErrorEventHandler(object sender, CMapXEvents_ErrorEvent e);
    public delegate void CMapXEvents_DrawUserLayerEventHandler(object sender, CMapXEvents_DrawUserLayerEvent e);

    /// <summary>
    /// button: 1 left, 2 right, 4 middle; shift: 1 Shift, 2 Ctrl, 4 Alt; x, y in pixels.
    /// </summary>
    public class CMapXEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public float x;
        public float y;

        public CMapXEvents_MouseDownEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class CMapXEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public float x;
        public float y;

        public CMapXEvents_MouseMoveEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class CMapXEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public float x;
        public float y;

        public CMapXEvents_MouseUpEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A custom point, marquee or circle tool was used: (x1, y1) where it started, (x2, y2) where it
    /// ended, in map coordinates, distance between them in kilometres. Handlers clear enableDefault
    /// to stop the tool's own action.
    /// </summary>
    public class CMapXEvents_ToolUsedEvent
    {
        public short toolNum;
        public double x1;
        public double y1;
        public double x2;
        public double y2;
        public double distance;
        public bool shift;
        public bool ctrl;
        public bool enableDefault;

        public CMapXEvents_ToolUsedEvent(short toolNum, double x1, double y1, double x2, double y2, double distance, bool shift, bool ctrl, bool enableDefault)
        {
            this.toolNum = toolNum;
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.distance = distance;
            this.shift = shift;
            this.ctrl = ctrl;
            this.enableDefault = enableDefault;
        }
    }

    /// <summary>
    /// A custom polygon tool was used; flags 1 means the polygon is complete, points is a
    /// MapXLib.Points in map coordinates.
    /// </summary>
    public class CMapXEvents_PolyToolUsedEvent
    {
        public short toolNum;
        public int flags;
        public object points;

        public CMapXEvents_PolyToolUsedEvent(short toolNum, int flags, object points)
        {
            this.toolNum = toolNum;
            this.flags = flags;
            this.points = points;
        }
    }

    public class CMapXEvents_ErrorEvent
    {
        public short number;
        public string description;
        public int scode;
        public string source;
        public bool cancelDisplay;
    }

    public class CMapXEvents_DrawUserLayerEvent
    {
    }
}
