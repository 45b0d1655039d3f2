/*
 * A Windows Forms control that puts a DalraraMapView under a toolbar for picking a map, a map tool
 * and zoom steps. The tool buttons go through SetTool, which sets the view's CurrentTool and the
 * toolbar's check marks. The zoom buttons and the mouse wheel go through ZoomMap, which rescales
 * the view's extent about its centre. Changing the combo box selection raises
 * SelectedMapChangedEvent with the selected name.
 */
using EvriDex;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NIEnvelope = EvriDex.IEnvelope;
using PrintPageEventArgs = System.Drawing.Printing.PrintPageEventArgs;

namespace Jalterex.Mapping.Dalrara
{
    public class MapControl : UserControl
    {
        #region Private Fields
        private IContainer components = null;
        /// <summary>
        /// Backing delegate for the public event; it stays null until a handler is added, which is
        /// why OnSelectedMapChanged tests it first.
        /// </summary>
        private event SelectedMapChangedHandler selectedMapChangedEvent;

        private ToolStrip toolStrip;
        private ToolStripButton panToolStripButton;
        private ToolStripButton zoomByRectToolStripButton;
        private ToolStripButton zoomOutToolStripButton;
        private ToolStripButton zoomInToolStripButton;
        internal ToolStripComboBox mapList;
        private ToolStripButton printToolStripButton;
        private ToolStripButton noneToolStripButton;
        private DalraraMapView axDalrara;
        #endregion

        #region Public Events
        public event SelectedMapChangedHandler SelectedMapChangedEvent
        {
            add { this.selectedMapChangedEvent += value; }
            remove { this.selectedMapChangedEvent -= value; }
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapControl));
            this.axDalrara = new DalraraMapView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomByRectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mapList = new System.Windows.Forms.ToolStripComboBox();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.noneToolStripButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.axDalrara)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // axDalrara
            // 
            this.axDalrara.AccessibleDescription = null;
            this.axDalrara.AccessibleName = null;
            resources.ApplyResources(this.axDalrara, "axDalrara");
            this.axDalrara.Font = null;
            this.axDalrara.Name = "axDalrara";
            this.axDalrara.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDalrara.OcxState")));
            // 
            // toolStrip
            // 
            this.toolStrip.AccessibleDescription = null;
            this.toolStrip.AccessibleName = null;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.BackgroundImage = null;
            this.toolStrip.CanOverflow = false;
            this.toolStrip.CausesValidation = true;
            this.toolStrip.Font = null;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panToolStripButton,
            this.zoomByRectToolStripButton,
            this.zoomOutToolStripButton,
            this.zoomInToolStripButton,
            this.mapList,
            this.printToolStripButton,
            this.noneToolStripButton});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Stretch = true;
            // 
            // panToolStripButton
            // 
            this.panToolStripButton.AccessibleDescription = null;
            this.panToolStripButton.AccessibleName = null;
            resources.ApplyResources(this.panToolStripButton, "panToolStripButton");
            this.panToolStripButton.BackgroundImage = null;
            this.panToolStripButton.CheckOnClick = true;
            this.panToolStripButton.Name = "panToolStripButton";
            this.panToolStripButton.Click += new System.EventHandler(this.panToolStripButton_Click);
            // 
            // zoomByRectToolStripButton
            // 
            this.zoomByRectToolStripButton.AccessibleDescription = null;
            this.zoomByRectToolStripButton.AccessibleName = null;
            resources.ApplyResources(this.zoomByRectToolStripButton, "zoomByRectToolStripButton");
            this.zoomByRectToolStripButton.BackgroundImage = null;
            this.zoomByRectToolStripButton.Checked = true;
            this.zoomByRectToolStripButton.CheckOnClick = true;
            this.zoomByRectToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.zoomByRectToolStripButton.Image = global::Jalterex.Mapping.Dalrara.Properties.Resources.select;
            this.zoomByRectToolStripButton.Name = "zoomByRectToolStripButton";
            this.zoomByRectToolStripButton.Click += new System.EventHandler(this.zoomByRectToolStripButton_Click);
            // 
            // zoomOutToolStripButton
            // 
            this.zoomOutToolStripButton.AccessibleDescription = null;
            this.zoomOutToolStripButton.AccessibleName = null;
            resources.ApplyResources(this.zoomOutToolStripButton, "zoomOutToolStripButton");
            this.zoomOutToolStripButton.BackgroundImage = null;
            this.zoomOutToolStripButton.Image = global::Jalterex.Mapping.Dalrara.Properties.Resources.minus;
            this.zoomOutToolStripButton.Name = "zoomOutToolStripButton";
            this.zoomOutToolStripButton.Click += new System.EventHandler(this.zoomOutToolStripButton_Click);
            // 
            // zoomInToolStripButton
            // 
            this.zoomInToolStripButton.AccessibleDescription = null;
            this.zoomInToolStripButton.AccessibleName = null;
            resources.ApplyResources(this.zoomInToolStripButton, "zoomInToolStripButton");
            this.zoomInToolStripButton.BackgroundImage = null;
            this.zoomInToolStripButton.Image = global::Jalterex.Mapping.Dalrara.Properties.Resources.plus;
            this.zoomInToolStripButton.Name = "zoomInToolStripButton";
            this.zoomInToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
            // 
            // mapList
            // 
            this.mapList.AccessibleDescription = null;
            this.mapList.AccessibleName = null;
            resources.ApplyResources(this.mapList, "mapList");
            this.mapList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mapList.Name = "mapList";
            this.mapList.SelectedIndexChanged += new System.EventHandler(this.mapList_SelectedIndexChanged);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.AccessibleDescription = null;
            this.printToolStripButton.AccessibleName = null;
            resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
            this.printToolStripButton.BackgroundImage = null;
            this.printToolStripButton.Name = "printToolStripButton";
            // 
            // noneToolStripButton
            // 
            this.noneToolStripButton.AccessibleDescription = null;
            this.noneToolStripButton.AccessibleName = null;
            resources.ApplyResources(this.noneToolStripButton, "noneToolStripButton");
            this.noneToolStripButton.BackgroundImage = null;
            this.noneToolStripButton.CheckOnClick = true;
            this.noneToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.noneToolStripButton.Name = "noneToolStripButton";
            this.noneToolStripButton.Click += new System.EventHandler(this.noneToolStripButton_Click);
            // 
            // MapControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.axDalrara);
            this.Controls.Add(this.toolStrip);
            this.Font = null;
            this.Name = "MapControl";
            ((System.ComponentModel.ISupportInitialize)(this.axDalrara)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public Constructors
        public MapControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the toolbar and view exist before mapList is filled and the wheel
        /// handler is attached.
        /// </summary>
        public MapControl(string[] mapsAvail, int defaultMap)
            : this()
        {
            for (int i = 0; i < mapsAvail.Length; i++)
            {
                this.mapList.Items.Add(mapsAvail[i].Clone());
            }

            // Picks defaultMap when it is a valid index, otherwise index 0, and selects nothing
            // for an empty list; for example 3 names with defaultMap 5 select index 0. The
            // selection fires mapList_SelectedIndexChanged, but no outside handler can be attached
            // while the constructor runs.
            if (mapList.Items.Count > defaultMap)
            {
                mapList.SelectedIndex = defaultMap;
            }
            else if (mapList.Items.Count > 0)
            {
                mapList.SelectedIndex = 0;
            }

            // The wheel handler is attached only here, so a control built with the parameterless
            // constructor does not zoom on the wheel.
            axDalrara.MouseWheel += new EventHandler<MouseEventArgs>(axDalrara_MouseWheel);
        }
        #endregion
        
        #region Public Properties
        public DalraraMapView axDalraraControl { get { return axDalrara; } }

        public int SelectedMapIndex
        {
            get
            {
                return this.mapList.SelectedIndex;
            }
            set
            {
                this.mapList.SelectedIndex = value;
            }
        }

        public string SelectedMapName
        {
            get
            {
                // Gives null when nothing is selected.
                return this.mapList.SelectedItem as string;
            }
            set
            {
                this.mapList.SelectedItem = value;
            }
        }
        #endregion

        #region Public Methods
        public void SetTool(DalraraMapTool tool)
        {
            this.axDalrara.CurrentTool = (int)tool;
            // Clears all three buttons before checking one, because CheckOnClick alone would leave
            // the previous tool's button checked too; a tool value not listed in the switch leaves
            // all three cleared.
            this.noneToolStripButton.Checked = 
            this.panToolStripButton.Checked = 
            this.zoomByRectToolStripButton.Checked = false;
            switch (tool)
            {
                case DalraraMapTool.None:
                    this.noneToolStripButton.Checked = true;
                    break;
                case DalraraMapTool.Pan:
                    this.panToolStripButton.Checked = true;
                    break;
                case DalraraMapTool.ZoomByRect:
                    this.zoomByRectToolStripButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Keeps the extent's centre and multiplies each half-width and half-height by scale, so
        /// values below 1 zoom in and values above 1 zoom out. For X from 0 to 100 with scale 0.7,
        /// the centre is 50 and the new range is 15 to 85. Passing redraw false lets a caller
        /// change the extent without repainting.
        /// </summary>
        public void ZoomMap(double scale, bool redraw)
        {
            NIEnvelope mapExtent = this.axDalrara.Map.Extent;
            double center_X = (mapExtent.Xmax + mapExtent.Xmin) / 2;
            double center_Y = (mapExtent.Ymax + mapExtent.Ymin) / 2;
            double new_Xmin = center_X - ((center_X - mapExtent.Xmin) * scale);
            double new_Xmax = center_X + ((mapExtent.Xmax - center_X) * scale);
            double new_Ymin = center_Y - ((center_Y - mapExtent.Ymin) * scale);
            double new_Ymax = center_Y + ((mapExtent.Ymax - center_Y) * scale);

            mapExtent.Xmin = new_Xmin;
            mapExtent.Xmax = new_Xmax;
            mapExtent.Ymin = new_Ymin;
            mapExtent.Ymax = new_Ymax;

            // Assigning the envelope back is what applies the new bounds to the map.
            this.axDalrara.Map.Extent = mapExtent;
            
            if (redraw)
            {
                this.axDalrara.Redraw();
            }
        }
        #endregion

        #region Protected Methods
        protected void OnSelectedMapChanged()
        {
            if (this.selectedMapChangedEvent != null)
                this.selectedMapChangedEvent(this, new SelectedMapChangedEventArgs((string)this.mapList.SelectedItem));
        }
        #endregion
        
        #region Private Methods
        private void panToolStripButton_Click(object sender, EventArgs e)
        {
            this.SetTool(DalraraMapTool.Pan);
        }

        private void zoomByRectToolStripButton_Click(object sender, EventArgs e)
        {
            this.SetTool(DalraraMapTool.ZoomByRect);
        }

        private void zoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            // A scale of 1.3 widens the visible extent by 30 percent.
            this.ZoomMap(1.3d, true);
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            this.ZoomMap(0.7d, true);
        }

        private void noneToolStripButton_Click(object sender, EventArgs e)
        {
            this.SetTool(DalraraMapTool.None);
        }

        private void mapList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectedMapChanged();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
        }

        private const int WHEEL_DELTA = 120;
        private const double ZoomInScale = 0.7d;
        private const double ZoomOutScale = 1.3d;

        private void axDalrara_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                // Integer division ignores deltas smaller than one notch. A delta of 240 gives 2
                // and a scale of 0.7 / 2 = 0.35, while a delta of -360 gives -3 and a scale of 1.3
                // * 3 = 3.9.
                int scroll = e.Delta / WHEEL_DELTA;
                if (scroll != 0)
                    ZoomMap(((scroll > 0) ? ZoomInScale / Math.Abs(scroll) : ZoomOutScale * Math.Abs(scroll)), true);
            }
        }
        #endregion
    }
}
