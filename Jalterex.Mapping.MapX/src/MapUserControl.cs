/*
 * Hosts a MapX map control with a toolbar and a context menu, and turns toolbar clicks into map
 * tools, dialogs and geoset choices. The constructor fills the geoset combo box from the map's
 * geosets and the configured geoset name, then wires the mouse and print handlers. The three mouse
 * handlers share the pan start point: mouse down stores it and turns AutoRedraw off, each move
 * pans by the change and stores the new point, and mouse up turns AutoRedraw back on. Printing
 * draws the title, then renders the map into the page's device context, scaled to fit the margins.
 */
using MapXLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Jalterex.Mapping.MapX
{
	public class MapUserControl : UserControl
	{
		/// <summary>
		/// Tool ids cast to ToolConstants; the zoom ids are set by the toolbar, while the drag pan
		/// id is only compared in the mouse handlers and is never assigned by this control.
		/// </summary>
		private const int zoomInToolId = 92;
		private const int zoomOutToolId = 93;
		private const int dragPanToolId = 94;

		private AxMapXLib.AxMap axMap;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton panToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomOutToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomInToolStripButton;
		private System.Windows.Forms.ToolStripComboBox mapsToolStripComboBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton layerControlToolStripButton;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem viewEntireLayerToolStripMenuItem;
		private System.ComponentModel.IContainer components = null;

		private ILog logger;
		/// <summary>
		/// Last mouse position during a drag pan, set on mouse down and after each move.
		/// </summary>
		private float panToolStartX;
		private float panToolStartY;
		private MapX mapX;

		public MapUserControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Only this constructor sets mapX and the logger and wires the map and print events; the
		/// parameterless one leaves them unset. With no configured name, the geoset at index 1
		/// becomes the default.
		/// </summary>
		public MapUserControl(MapX mapX)
			: this()
		{
			this.mapX = mapX;
			this.logger = log4net.LogManager.GetLogger(this.GetType());
			string currentTitle = MapXConfig.Default.MapInfoGeoSet;
			if ((string.IsNullOrEmpty(currentTitle)) && (axMap.Geosets != null) && (axMap.Geosets.Count > 0))
			{
				currentTitle = axMap.Geosets[1].UserName;
			}
			if (axMap.Geosets != null)
			{
				foreach (GeoSet currentMap in axMap.Geosets)
				{
					mapsToolStripComboBox.Items.Add(currentMap.UserName);
				}
			}
			// A configured name that is not among the map's geosets is put first so that the next
			// line can select it.
			if ((!string.IsNullOrEmpty(currentTitle)) && (!mapsToolStripComboBox.Items.Contains(currentTitle)))
			{
				mapsToolStripComboBox.Items.Insert(0, currentTitle);
			}
			mapsToolStripComboBox.SelectedItem = currentTitle;
			axMap.MouseMoveEvent += new AxMapXLib.CMapXEvents_MouseMoveEventHandler(axMap_MouseMoveEvent);
			axMap.MouseDownEvent += new AxMapXLib.CMapXEvents_MouseDownEventHandler(axMap_MouseDownEvent);
			axMap.MouseUpEvent += new AxMapXLib.CMapXEvents_MouseUpEventHandler(axMap_MouseUpEvent);
			printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
		}

		/// <summary>
		/// The dialog edits the same PrintDocument, so printing only starts on OK, and the title
		/// set here is drawn by printDocument_PrintPage.
		/// </summary>
		public void Print(string title)
		{
			printDocument.DocumentName = title;
			DialogResult result = printDialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				printDocument.Print();
			}
		}

		public AxMapXLib.AxMap AxMap
		{
			get
			{
				return axMap;
			}
		}

		public ToolStrip MapToolStrip
		{
			get
			{
				return toolStrip;
			}
		}

		public string SelectedGeoSet
		{
			get
			{
				if (mapsToolStripComboBox.SelectedItem != null)
				{
					return mapsToolStripComboBox.SelectedItem.ToString();
				}
				return string.Empty;
			}
			set
			{
				mapsToolStripComboBox.SelectedItem = value;
			}
		}

		/// <summary>
		/// Handlers are attached straight to the combo box, so the sender is the combo box. It also
		/// fires when code changes the selection, as after opening a file.
		/// </summary>
		public event EventHandler SelectedGeoSetChaged
		{
			add { mapsToolStripComboBox.SelectedIndexChanged += value; }
			remove { mapsToolStripComboBox.SelectedIndexChanged -= value; }
		}

		/// <summary>
		/// The checkable buttons act as one group: a click on any of them clears the checks on
		/// every button in the strip.
		/// </summary>
		private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ToolStripButton itemButton = e.ClickedItem as ToolStripButton;
			if ((itemButton != null) && (itemButton.CheckOnClick))
			{
				foreach (ToolStripItem toolItem in toolStrip.Items)
				{
					itemButton = toolItem as ToolStripButton;
					if (itemButton != null)
					{
						itemButton.Checked = false;
					}
				}
			}
			if (e.ClickedItem == panToolStripButton)
			{
				axMap.CurrentTool = ToolConstants.miPanTool;
			}
			else if (e.ClickedItem == zoomInToolStripButton)
			{
				axMap.CurrentTool = (ToolConstants)zoomInToolId;
			}
			else if (e.ClickedItem == zoomOutToolStripButton)
			{
				axMap.CurrentTool = (ToolConstants)zoomOutToolId;
			}
			else if (e.ClickedItem == layerControlToolStripButton)
			{
				axMap.Layers.LayersDlg(Missing.Value, Missing.Value);
			}
			else if (e.ClickedItem == openToolStripButton)
			{
				// The file path itself is listed and selected, not a geoset user name. Opening the
				// same file twice adds it twice.
				OpenFileDialog geoSetFileOpenDialog = new OpenFileDialog()
				{
					Filter = Properties.Resources.GeoSetFiles + " (*.gst)|*.gst"
				};
				DialogResult geoSetFileOpenDialogResult = geoSetFileOpenDialog.ShowDialog(this);
				if (geoSetFileOpenDialogResult == DialogResult.OK)
				{
					if (!string.IsNullOrEmpty(geoSetFileOpenDialog.FileName))
					{
						mapsToolStripComboBox.Items.Insert(0, geoSetFileOpenDialog.FileName);
						mapsToolStripComboBox.SelectedItem = geoSetFileOpenDialog.FileName;
					}
				}
			}
		}

		/// <summary>
		/// Example: start (100, 50), move to (110, 55) gives Pan(100 - 110, 55 - 50) = Pan(-10, 5).
		/// The stored point becomes (110, 55), so the next move pans only by the new change.
		/// </summary>
		private void axMap_MouseMoveEvent(object sender, AxMapXLib.CMapXEvents_MouseMoveEvent e)
		{
			if ((axMap.CurrentTool == (ToolConstants)dragPanToolId) && (e.button == 1) && (e.shift == 0))
			{
				float dx = panToolStartX;
				float dy = panToolStartY;
				axMap.Pan(dx - e.x, e.y - dy);
				panToolStartX = e.x;
				panToolStartY = e.y;
			}
		}

		private void axMap_MouseUpEvent(object sender, AxMapXLib.CMapXEvents_MouseUpEvent e)
		{
			if ((axMap.CurrentTool == (ToolConstants)dragPanToolId) && (e.button == 1) && (e.shift == 0))
			{
				axMap.AutoRedraw = true;
			}
			// Button value 2 opens the menu at the mouse position whatever the current tool is.
			if (e.button == 2)
			{
				contextMenuStrip.Show(axMap, (int)e.x, (int)e.y);
			}
		}

		private void axMap_MouseDownEvent(object sender, AxMapXLib.CMapXEvents_MouseDownEvent e)
		{
			if ((axMap.CurrentTool == (ToolConstants)dragPanToolId) && (e.button == 1) && (e.shift == 0))
			{
				// Redraw stays off until a mouse up that meets the same tool, button and shift
				// conditions.
				axMap.AutoRedraw = false;
				panToolStartX = e.x;
				panToolStartY = e.y;
			}
		}

		/// <summary>
		/// Example: margins 750 by 1000 and a 500 by 400 control give ratios 1.5 and 2.5. The
		/// smaller ratio, 1.5, keeps both sides inside the margins and becomes 150. The paper unit
		/// is switched to millimeters only for reading MapPaperWidth and MapPaperHeight. The
		/// finally block releases the device context and restores the unit even if PrintMap throws.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			PrintDocument document = sender as PrintDocument;
			e.Graphics.DrawString(document.DocumentName, new Font("Arial", 12), new System.Drawing.SolidBrush(Color.Black), new System.Drawing.Point(e.MarginBounds.Left, e.MarginBounds.Top - 35));
			PaperUnitConstants saveUnitType = axMap.PaperUnit;
			axMap.PaperUnit = PaperUnitConstants.miMillimeter;
			float paperWidthFraction = (float)(e.MarginBounds.Width) / (float)axMap.Width;
			float paperHeightFraction = (float)(e.MarginBounds.Height) / (float)axMap.Height;
			float minPaperFraction = Math.Min(paperWidthFraction, paperHeightFraction);
			minPaperFraction *= 100;
			IntPtr hdc = e.Graphics.GetHdc();
			try
			{
				axMap.PrintMap(hdc.ToInt32(), 
					e.MarginBounds.X * 23, 
					e.MarginBounds.Y * 23, 
					(int)(axMap.MapPaperWidth * minPaperFraction), 
					(int)(axMap.MapPaperHeight * minPaperFraction));
			}
			finally
			{
				e.Graphics.ReleaseHdc(hdc);
				axMap.PaperUnit = saveUnitType;
			}
		}

		private void viewEntireLayerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<String> layersList = new List<String>(axMap.Layers.Count);
			foreach (Layer layer in axMap.Layers)
			{
				layersList.Add(layer.Name);
			}
			ViewEntireLayerDialog viewEntireLayerDialog = new ViewEntireLayerDialog(layersList);
			DialogResult viewEntireLayerDialogResult = viewEntireLayerDialog.ShowDialog(this);
			if (viewEntireLayerDialogResult == DialogResult.OK)
			{
				// Choosing the all-layers entry passes an empty string to mapX.Zoom, and any other
				// choice passes that layer's name.
				mapX.Zoom(viewEntireLayerDialog.SelectedLayer == Properties.Resources.AllLayers ? string.Empty : viewEntireLayerDialog.SelectedLayer);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the three tool buttons have CheckOnClick, so only they start the check clearing in
		/// toolStrip_ItemClicked. The map's OcxState is loaded from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapUserControl));
			this.axMap = new AxMapXLib.AxMap();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewEntireLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.zoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.layerControlToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mapsToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			((System.ComponentModel.ISupportInitialize)(this.axMap)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// axMap
			// 
			this.axMap.ContextMenuStrip = this.contextMenuStrip;
			resources.ApplyResources(this.axMap, "axMap");
			this.axMap.Name = "axMap";
			this.axMap.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMap.OcxState")));
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.viewEntireLayerToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// viewEntireLayerToolStripMenuItem
			// 
			this.viewEntireLayerToolStripMenuItem.Name = "viewEntireLayerToolStripMenuItem";
			resources.ApplyResources(this.viewEntireLayerToolStripMenuItem, "viewEntireLayerToolStripMenuItem");
			this.viewEntireLayerToolStripMenuItem.Click += new System.EventHandler(this.viewEntireLayerToolStripMenuItem_Click);
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.zoomInToolStripButton,
			this.zoomOutToolStripButton,
			this.panToolStripButton,
			this.toolStripSeparator1,
			this.openToolStripButton,
			this.layerControlToolStripButton,
			this.mapsToolStripComboBox});
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
			// 
			// zoomInToolStripButton
			// 
			this.zoomInToolStripButton.Checked = true;
			this.zoomInToolStripButton.CheckOnClick = true;
			this.zoomInToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.zoomInToolStripButton.Image = global::Jalterex.Mapping.MapX.Properties.Resources.plus;
			resources.ApplyResources(this.zoomInToolStripButton, "zoomInToolStripButton");
			this.zoomInToolStripButton.Name = "zoomInToolStripButton";
			// 
			// zoomOutToolStripButton
			// 
			this.zoomOutToolStripButton.CheckOnClick = true;
			this.zoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.zoomOutToolStripButton.Image = global::Jalterex.Mapping.MapX.Properties.Resources.minus;
			resources.ApplyResources(this.zoomOutToolStripButton, "zoomOutToolStripButton");
			this.zoomOutToolStripButton.Name = "zoomOutToolStripButton";
			// 
			// panToolStripButton
			// 
			this.panToolStripButton.CheckOnClick = true;
			this.panToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.panToolStripButton, "panToolStripButton");
			this.panToolStripButton.Name = "panToolStripButton";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
			this.openToolStripButton.Name = "openToolStripButton";
			// 
			// layerControlToolStripButton
			// 
			this.layerControlToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.layerControlToolStripButton.Image = global::Jalterex.Mapping.MapX.Properties.Resources.LayerControl;
			resources.ApplyResources(this.layerControlToolStripButton, "layerControlToolStripButton");
			this.layerControlToolStripButton.Name = "layerControlToolStripButton";
			// 
			// mapsToolStripComboBox
			// 
			this.mapsToolStripComboBox.AutoToolTip = true;
			this.mapsToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mapsToolStripComboBox.DropDownWidth = 400;
			this.mapsToolStripComboBox.Name = "mapsToolStripComboBox";
			resources.ApplyResources(this.mapsToolStripComboBox, "mapsToolStripComboBox");
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "MapX Map";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			this.printDialog.UseEXDialog = true;
			// 
			// MapUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.axMap);
			this.Controls.Add(this.toolStrip);
			this.Name = "MapUserControl";
			((System.ComponentModel.ISupportInitialize)(this.axMap)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
