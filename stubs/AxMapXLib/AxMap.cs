// Stand-in for the MapX control's Windows Forms wrapper (the control is Windows-only): a control that keeps the map's layers in memory, draws their features and raises the mouse and tool events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MapXLib;

namespace AxMapXLib
{
    /// <summary>
    /// The view shows Zoom kilometres across, centred on (CenterX, CenterY) in degrees (x longitude,
    /// y latitude).
    /// </summary>
    public class AxMap : Control, ISupportInitialize
    {
        private const double KilometersPerDegree = 111.32;
        private const double EarthRadiusKilometers = 6371.0;

        private readonly Dictionary<short, ToolTypeConstants> customTools = new Dictionary<short, ToolTypeConstants>();
        private Points polygonToolPoints;
        private System.Drawing.Point downPoint;
        private bool autoRedraw = true;

        public AxMap()
        {
            Zoom = 1000;
            Layers = new Layers();
            Geosets = new Geosets();
            FeatureFactory = new FeatureFactory();
            NumericCoordSys = new CoordSys();
            DisplayCoordSys = new CoordSys();
            DoubleBuffered = true;
        }

        public event CMapXEvents_MouseDownEventHandler MouseDownEvent;
        public event CMapXEvents_MouseMoveEventHandler MouseMoveEvent;
        public event CMapXEvents_MouseUpEventHandler MouseUpEvent;
        public event CMapXEvents_ToolUsedEventHandler ToolUsed;
        public event CMapXEvents_PolyToolUsedEventHandler PolyToolUsed;
        public event CMapXEvents_ErrorEventHandler Error;
        public event CMapXEvents_DrawUserLayerEventHandler DrawUserLayer;
        public event EventHandler ClickEvent;
        public event EventHandler DblClick;

        public AxHost.State OcxState { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Zoom { get; set; }
        public MapUnitConstants MapUnit { get; set; }
        public AreaUnitConstants AreaUnit { get; set; }
        public PaperUnitConstants PaperUnit { get; set; }
        public ToolConstants CurrentTool { get; set; }
        public string GeoSet { get; set; }
        public string TitleText { get; set; }
        public bool PreferCompactLegends { get; set; }
        public short RedrawInterval { get; set; }
        public Layers Layers { get; private set; }
        public Geosets Geosets { get; private set; }
        public FeatureFactory FeatureFactory { get; private set; }
        public CoordSys NumericCoordSys { get; private set; }
        public CoordSys DisplayCoordSys { get; private set; }

        public string Version
        {
            // Gives this assembly's version in this stub, not the MapX control's version as MapX
            // does.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// While false, changes are not drawn; setting it back to true draws the map.
        /// </summary>
        public bool AutoRedraw
        {
            get { return autoRedraw; }
            set
            {
                autoRedraw = value;
                if (autoRedraw)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Size of the view on paper, in millimetres at 96 pixels per inch.
        /// </summary>
        public double MapPaperWidth
        {
            get { return Width * 25.4 / 96; }
        }

        public double MapPaperHeight
        {
            get { return Height * 25.4 / 96; }
        }

        /// <summary>
        /// The object features are attached to.
        /// </summary>
        public object GetOcx()
        {
            // Returns the control itself in this stub, whereas AxHost's GetOcx returns the
            // underlying ActiveX object.
            return this;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void ZoomTo(double Zoom, double X, double Y)
        {
            this.Zoom = Zoom;
            CenterX = X;
            CenterY = Y;
            redraw();
        }

        /// <summary>
        /// Moves the view by (ScreenX, ScreenY) pixels, right and up.
        /// </summary>
        public void Pan(float ScreenX, float ScreenY)
        {
            CenterX += ScreenX / pixelsPerDegree();
            CenterY += ScreenY / pixelsPerDegree();
            redraw();
        }

        /// <summary>
        /// Great-circle distance in kilometres between two points given in degrees.
        /// </summary>
        public double Distance(double X1, double Y1, double X2, double Y2)
        {
            double dLat = (Y2 - Y1) * Math.PI / 180;
            double dLon = (X2 - X1) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                Math.Cos(Y1 * Math.PI / 180) * Math.Cos(Y2 * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadiusKilometers * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        public void ConvertCoord(ref float ScreenX, ref float ScreenY, ref double MapX, ref double MapY, ConversionConstants Direction)
        {
            double scale = pixelsPerDegree();
            if (Direction == ConversionConstants.miScreenToMap)
            {
                MapX = CenterX + (ScreenX - Width / 2.0) / scale;
                MapY = CenterY - (ScreenY - Height / 2.0) / scale;
            }
            else
            {
                ScreenX = (float)(Width / 2.0 + (MapX - CenterX) * scale);
                ScreenY = (float)(Height / 2.0 - (MapY - CenterY) * scale);
            }
        }

        /// <summary>
        /// Makes ToolNumber a tool of the given type that CurrentTool can select.
        /// </summary>
        public void CreateCustomTool(short ToolNumber, ToolTypeConstants Type, object Cursor, [Optional] object ShiftCursor, [Optional] object CtrlCursor, [Optional] object InfoTips)
        {
            // The cursor and tip arguments are ignored in this stub. MapX shows the given cursor
            // while the tool is in use.
            customTools[ToolNumber] = Type;
        }

        /// <summary>
        /// Opens a workspace: its layers replace the current ones.
        /// </summary>
        public void LoadMIProWSAndGST(string FileSpec)
        {
            // In this stub the file is never read. The current layers are removed and only the
            // name is kept in GeoSet, whereas MapX loads the workspace's layers.
            openWorkspace(FileSpec);
        }

        public void LoadXMLWorkSpace(string FileSpec)
        {
            openWorkspace(FileSpec);
        }

        /// <summary>
        /// Draws the map into the rectangle (in pixels of the device context).
        /// </summary>
        public void PrintMap(int hDC, int X, int Y, int W, int H)
        {
            using (Graphics graphics = Graphics.FromHdc(new IntPtr(hDC)))
            {
                graphics.TranslateTransform(X, Y);
                graphics.ScaleTransform((float)W / Width, (float)H / Height);
                draw(graphics);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            draw(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            downPoint = e.Location;
            MouseDownEvent?.Invoke(this, new CMapXEvents_MouseDownEvent(buttonMask(e.Button), shiftMask(), e.X, e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseMoveEvent?.Invoke(this, new CMapXEvents_MouseMoveEvent(buttonMask(e.Button), shiftMask(), e.X, e.Y));
        }

        /// <summary>
        /// Ends a use of the current tool: the pan tool moves the view by the drag, a custom tool
        /// reports where it started and ended, the polygon tool adds a vertex.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseUpEvent?.Invoke(this, new CMapXEvents_MouseUpEvent(buttonMask(e.Button), shiftMask(), e.X, e.Y));
            ToolTypeConstants toolType;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (CurrentTool == ToolConstants.miPanTool)
            {
                Pan(downPoint.X - e.X, e.Y - downPoint.Y);
            }
            else if (customTools.TryGetValue((short)CurrentTool, out toolType))
            {
                double x1, y1, x2, y2;
                toMap(downPoint, out x1, out y1);
                toMap(e.Location, out x2, out y2);
                if (toolType == ToolTypeConstants.miToolTypePolygon)
                {
                    if (polygonToolPoints == null)
                    {
                        polygonToolPoints = new PointsClass();
                    }
                    polygonToolPoints.AddXY(x2, y2);
                }
                else
                {
                    ToolUsed?.Invoke(this, new CMapXEvents_ToolUsedEvent((short)CurrentTool, x1, y1, x2, y2, Distance(x1, y1, x2, y2),
                        (ModifierKeys & Keys.Shift) == Keys.Shift, (ModifierKeys & Keys.Control) == Keys.Control, true));
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ClickEvent?.Invoke(this, e);
        }

        /// <summary>
        /// A double click completes the polygon of the polygon tool.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            DblClick?.Invoke(this, e);
            if (polygonToolPoints != null)
            {
                Points points = polygonToolPoints;
                polygonToolPoints = null;
                PolyToolUsed?.Invoke(this, new CMapXEvents_PolyToolUsedEvent((short)CurrentTool, 1, points));
            }
        }

        private void openWorkspace(string fileSpec)
        {
            foreach (Layer layer in Layers.Cast<Layer>().ToList())
            {
                Layers.Remove(layer.Name);
            }
            GeoSet = fileSpec;
            redraw();
        }

        private double pixelsPerDegree()
        {
            return Width / (Zoom / KilometersPerDegree);
        }

        private void toMap(System.Drawing.Point point, out double x, out double y)
        {
            float screenX = point.X;
            float screenY = point.Y;
            x = 0;
            y = 0;
            ConvertCoord(ref screenX, ref screenY, ref x, ref y, ConversionConstants.miScreenToMap);
        }

        private PointF toScreen(MapXLib.Point point)
        {
            float screenX = 0;
            float screenY = 0;
            double x = point.X;
            double y = point.Y;
            ConvertCoord(ref screenX, ref screenY, ref x, ref y, ConversionConstants.miMapToScreen);
            return new PointF(screenX, screenY);
        }

        private void redraw()
        {
            if (autoRedraw)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Draws the layers bottom first: lines and region borders in their colour and width, symbols
        /// as small squares, labels beside the symbol when the layer labels its features.
        /// </summary>
        private void draw(Graphics graphics)
        {
            foreach (Layer layer in Layers.Cast<Layer>().Reverse())
            {
                foreach (Feature feature in layer.Features)
                {
                    Style style = feature.Style;
                    if (feature.Type == FeatureTypeConstants.miFeatureTypeSymbol && feature.Point != null)
                    {
                        PointF at = toScreen(feature.Point);
                        graphics.FillRectangle(Brushes.Blue, at.X - 3, at.Y - 3, 6, 6);
                        if (layer.AutoLabel && !string.IsNullOrEmpty(feature.KeyValue))
                        {
                            graphics.DrawString(feature.KeyValue, Font, Brushes.Black, at.X + 5, at.Y - 5);
                        }
                        continue;
                    }
                    bool region = feature.Type == FeatureTypeConstants.miFeatureTypeRegion;
                    Color color = ColorTranslator.FromOle((int)(region ? style.RegionBorderColor : style.LineColor));
                    using (Pen pen = new Pen(color, Math.Max((short)1, region ? style.RegionBorderWidth : style.LineWidth)))
                    {
                        foreach (Points part in feature.Parts)
                        {
                            PointF[] points = part.Cast<MapXLib.Point>().Select(toScreen).ToArray();
                            if (points.Length < 2)
                            {
                                continue;
                            }
                            if (region)
                            {
                                graphics.DrawPolygon(pen, points);
                            }
                            else
                            {
                                graphics.DrawLines(pen, points);
                            }
                        }
                    }
                }
            }
        }

        private static short buttonMask(MouseButtons buttons)
        {
            return (short)(((buttons & MouseButtons.Left) != 0 ? 1 : 0) | ((buttons & MouseButtons.Right) != 0 ? 2 : 0) | ((buttons & MouseButtons.Middle) != 0 ? 4 : 0));
        }

        private static short shiftMask()
        {
            return (short)(((ModifierKeys & Keys.Shift) != 0 ? 1 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 2 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 4 : 0));
        }
    }
}
