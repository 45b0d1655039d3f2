/*
 * Presents ten geofence group editors as tab pages and gathers them behind one configuration
 * container. Initialize hands each group its GeoFenceConfig message, and GetMessages collects one
 * message back from each group. ClearChanges and ReadOnly are passed on to every group. Each of
 * these finds a group as the first child of its tab page, so every page must keep that layout. The
 * geofencing check box controls whether the groups can be edited and whether the colour matrix is
 * enabled, and its changes are raised again as GeofenceEnabledChanged. Tab switches are raised
 * again as ConfigControlChanged, and the show-zones button parses the built messages and draws
 * each enabled zone on the geofence maps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Mapping;
using Jalterex.Mapping;
using System.Globalization;
using System.Text.RegularExpressions;
using GH1x00Configurator.Configuration.ControlsEx;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Hosts ten geofence group controls, one per tab, plus the switch that enables geofencing as a
    /// whole. It builds the combined geofence messages and can draw the enabled zones on the map.
    /// </summary>
    public class GeoFenceTabsUserControl : UserControl, IConfigContainer, IConfigBase
    {
        private Label separatorLabel;
        private Label configGroupLabel;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// The group fields are declared out of numeric order. Each group's tab position comes from
        /// the page it is added to in InitializeComponent, not from the order of these fields.
        /// </summary>
        private GeoFenceGroupUserControl geoFenceGroupUserControl1;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private TabPage tabPage10;
        private GeoFenceGroupUserControl geoFenceGroupUserControl4;
        private GeoFenceGroupUserControl geoFenceGroupUserControl5;
        private GeoFenceGroupUserControl geoFenceGroupUserControl6;
        private GeoFenceGroupUserControl geoFenceGroupUserControl7;
        private GeoFenceGroupUserControl geoFenceGroupUserControl8;
        private GeoFenceGroupUserControl geoFenceGroupUserControl9;
        private GeoFenceGroupUserControl geoFenceGroupUserControl10;
        private GeoFenceGroupUserControl geoFenceGroupUserControl2;
        private GeoFenceGroupUserControl geoFenceGroupUserControl3;
        private Button showAllZonesButton;
        private CheckBox enableGeofencingCheckBox;
        /// <summary>
        /// Tracks each group's enabled state through Set. It is enabled or disabled together with
        /// the geofencing switch.
        /// </summary>
        private ColorMatricUserControl colorMatricUserControl1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeoFenceTabsUserControl));
            this.separatorLabel = new System.Windows.Forms.Label();
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl1 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl2 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl3 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl4 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl5 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl6 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl7 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl8 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl9 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.geoFenceGroupUserControl10 = new GH1x00Configurator.Configuration.GeoFenceGroupUserControl();
            this.showAllZonesButton = new System.Windows.Forms.Button();
            this.enableGeofencingCheckBox = new System.Windows.Forms.CheckBox();
            this.colorMatricUserControl1 = new GH1x00Configurator.Configuration.ControlsEx.ColorMatricUserControl();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.SuspendLayout();
            // 
            // separatorLabel
            // 
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separatorLabel.Name = "separatorLabel";
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.geoFenceGroupUserControl1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl1
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl1, "geoFenceGroupUserControl1");
            this.geoFenceGroupUserControl1.InternalNumber = 0;
            this.geoFenceGroupUserControl1.Name = "geoFenceGroupUserControl1";
            this.geoFenceGroupUserControl1.Number = ((byte)(1));
            this.geoFenceGroupUserControl1.ReadOnly = false;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.geoFenceGroupUserControl2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl2
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl2, "geoFenceGroupUserControl2");
            this.geoFenceGroupUserControl2.InternalNumber = 1;
            this.geoFenceGroupUserControl2.Name = "geoFenceGroupUserControl2";
            this.geoFenceGroupUserControl2.Number = ((byte)(2));
            this.geoFenceGroupUserControl2.ReadOnly = false;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.geoFenceGroupUserControl3);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl3
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl3, "geoFenceGroupUserControl3");
            this.geoFenceGroupUserControl3.InternalNumber = 2;
            this.geoFenceGroupUserControl3.Name = "geoFenceGroupUserControl3";
            this.geoFenceGroupUserControl3.Number = ((byte)(3));
            this.geoFenceGroupUserControl3.ReadOnly = false;
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.geoFenceGroupUserControl4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl4
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl4, "geoFenceGroupUserControl4");
            this.geoFenceGroupUserControl4.InternalNumber = 3;
            this.geoFenceGroupUserControl4.Name = "geoFenceGroupUserControl4";
            this.geoFenceGroupUserControl4.Number = ((byte)(4));
            this.geoFenceGroupUserControl4.ReadOnly = false;
            // 
            // tabPage5
            // 
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Controls.Add(this.geoFenceGroupUserControl5);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl5
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl5, "geoFenceGroupUserControl5");
            this.geoFenceGroupUserControl5.InternalNumber = 4;
            this.geoFenceGroupUserControl5.Name = "geoFenceGroupUserControl5";
            this.geoFenceGroupUserControl5.Number = ((byte)(5));
            this.geoFenceGroupUserControl5.ReadOnly = false;
            // 
            // tabPage6
            // 
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Controls.Add(this.geoFenceGroupUserControl6);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl6
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl6, "geoFenceGroupUserControl6");
            this.geoFenceGroupUserControl6.InternalNumber = 5;
            this.geoFenceGroupUserControl6.Name = "geoFenceGroupUserControl6";
            this.geoFenceGroupUserControl6.Number = ((byte)(6));
            this.geoFenceGroupUserControl6.ReadOnly = false;
            // 
            // tabPage7
            // 
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Controls.Add(this.geoFenceGroupUserControl7);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl7
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl7, "geoFenceGroupUserControl7");
            this.geoFenceGroupUserControl7.InternalNumber = 6;
            this.geoFenceGroupUserControl7.Name = "geoFenceGroupUserControl7";
            this.geoFenceGroupUserControl7.Number = ((byte)(7));
            this.geoFenceGroupUserControl7.ReadOnly = false;
            // 
            // tabPage8
            // 
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Controls.Add(this.geoFenceGroupUserControl8);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl8
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl8, "geoFenceGroupUserControl8");
            this.geoFenceGroupUserControl8.InternalNumber = 7;
            this.geoFenceGroupUserControl8.Name = "geoFenceGroupUserControl8";
            this.geoFenceGroupUserControl8.Number = ((byte)(8));
            this.geoFenceGroupUserControl8.ReadOnly = false;
            // 
            // tabPage9
            // 
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Controls.Add(this.geoFenceGroupUserControl9);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl9
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl9, "geoFenceGroupUserControl9");
            this.geoFenceGroupUserControl9.InternalNumber = 8;
            this.geoFenceGroupUserControl9.Name = "geoFenceGroupUserControl9";
            this.geoFenceGroupUserControl9.Number = ((byte)(9));
            this.geoFenceGroupUserControl9.ReadOnly = false;
            // 
            // tabPage10
            // 
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Controls.Add(this.geoFenceGroupUserControl10);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // geoFenceGroupUserControl10
            // 
            resources.ApplyResources(this.geoFenceGroupUserControl10, "geoFenceGroupUserControl10");
            this.geoFenceGroupUserControl10.InternalNumber = 9;
            this.geoFenceGroupUserControl10.Name = "geoFenceGroupUserControl10";
            this.geoFenceGroupUserControl10.Number = ((byte)(10));
            this.geoFenceGroupUserControl10.ReadOnly = false;
            // 
            // showAllZonesButton
            // 
            resources.ApplyResources(this.showAllZonesButton, "showAllZonesButton");
            this.showAllZonesButton.Name = "showAllZonesButton";
            this.showAllZonesButton.UseVisualStyleBackColor = true;
            this.showAllZonesButton.Click += new System.EventHandler(this.showAllZonesButton_Click);
            // 
            // enableGeofencingCheckBox
            // 
            resources.ApplyResources(this.enableGeofencingCheckBox, "enableGeofencingCheckBox");
            this.enableGeofencingCheckBox.Name = "enableGeofencingCheckBox";
            this.enableGeofencingCheckBox.UseVisualStyleBackColor = true;
            this.enableGeofencingCheckBox.CheckedChanged += new System.EventHandler(this.enableGeofencingCheckBox_CheckedChanged);
            // 
            // colorMatricUserControl1
            // 
            resources.ApplyResources(this.colorMatricUserControl1, "colorMatricUserControl1");
            this.colorMatricUserControl1.Name = "colorMatricUserControl1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorMatricUserControl1);
            this.Controls.Add(this.enableGeofencingCheckBox);
            this.Controls.Add(this.showAllZonesButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "GeoFenceTabsUserControl";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public GeoFenceTabsUserControl()
        {
            // This must run first, because every loop below reads tabControl1 and its pages, which
            // are null until InitializeComponent creates them.
            InitializeComponent();

            for (int i = 0; i < tabControl1.TabCount; ++i)
            {
                // This overrides the designer value so each page paints with its own BackColor
                // instead of the visual style.
                tabControl1.TabPages[i].UseVisualStyleBackColor = false;
            }

            // Filled once, in tab order. ConfigControls returns this same list instance, not a
            // copy.
            configControls = new List<IConfigControl>();
            foreach (TabPage tab in this.tabControl1.TabPages)
            {
                // Every tab page must hold its group control as its first child. A page with no
                // children makes Controls[0] throw.
                GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                if (g != null)
                {
                    // This keeps the colour matrix in step with each group's enabled state.
                    g.GeofenceGroupEnableChanged +=
                        new EventHandler<GeofenceGroupEnableChangedEventArgs>(OnGroupEnableChanged);
                    configControls.Add(g);
                }
            }

            // This is checked only once, at construction. Maps added later do not enable the
            // button.
            if (MapsManager.Default.MapsGeoFence.Count == 0)
            {
                showAllZonesButton.Enabled = false;
            }
            else
            {
                showAllZonesButton.Enabled = true;
            }
        }

        private static GeoFenceTabsUserControl _instance;
        /// <summary>
        /// Every call after the first returns the same cached control.
        /// </summary>
        public static GeoFenceTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created on first access. The constructor is public, so other instances can
                    // still exist beside this one.
                    _instance = new GeoFenceTabsUserControl();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Inits configuration controls with config messages.
        /// </summary>
        /// <param name="configMessages"></param>
        public void Initialize(ConfigMessages configMessages)
        {
            // A null argument leaves every group as it was.
            if (configMessages != null)
            {
                foreach (TabPage tab in this.tabControl1.TabPages)
                {
                    GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                    if (g != null)
                    {
                        // Messages are looked up by InternalNumber, which is 0–9, and not by the
                        // 1–10 Number shown to the user.
                        ConfigMessage m = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, g.InternalNumber);
                        // If no message matches this group, the group is given whatever the lookup
                        // returns for that case and decides what to do with it.
                        g.Initialize(m);
                    }
                }
            }
        }

        /// <summary>
        /// Gets config messages by control settings.
        /// </summary>
        /// <returns></returns>
        public ConfigMessages GetMessages()
        {
            // A new collection is built on every call, and nothing is cached between calls.
            ConfigMessages cms = new ConfigMessages();
            foreach (TabPage tab in this.tabControl1.TabPages)
            {
                GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                if (g != null)
                {
                    // One message per group, in tab order.
                    cms.Add(g.GetMessage());
                }
            }

            // For example, with all ten pages holding groups the result has ten messages, and the
            // first comes from the group with InternalNumber 0.
            return cms;
        }

        /// <summary>
        /// Resets change tracking in each group only. The geofencing check box is left as it is.
        /// </summary>
        public void ClearChanges()
        {
            foreach (TabPage tab in this.tabControl1.TabPages)
            {
                GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                if (g != null)
                {
                    g.ClearChanges();
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Starting at true lets the AND below give true when there are no groups, and a
                // single editable group turns it false.
                bool val = true;

                foreach (TabPage tab in this.tabControl1.TabPages)
                {
                    GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                    if (g != null)
                    {
                        val &= g.ReadOnly;
                    }
                }

                // True only when every group is read-only and the geofencing switch is locked.
                return val && !this.enableGeofencingCheckBox.Enabled;
            }
            set
            {
                // Unlocking the switch does not unlock the groups. They stay read-only unless
                // geofencing is also checked.
                enableGeofencingCheckBox.Enabled = !value;

                foreach (TabPage tab in this.tabControl1.TabPages)
                {
                    GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                    if (g != null)
                    {
                        // For example, setting ReadOnly to false while the box is unchecked leaves
                        // every group read-only. The CheckedChanged handler in this class does not
                        // update the groups later, so only EnableGeofence or this setter changes
                        // them.
                        if (!enableGeofencingCheckBox.Enabled)
                        {
                            g.ReadOnly = true;
                        }
                        else
                        {
                            // At this point the switch is unlocked, so whether a group can be
                            // edited follows the check state.
                            g.ReadOnly = !enableGeofencingCheckBox.Checked;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing to build here, because all child controls come from InitializeComponent.
        /// </summary>
        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get
            {
                // The same key is returned whichever tab is selected.
                return "GeoFence";
            }
        }

        /// <summary>
        /// These explicit accessors store handlers in the private configControlChanged field
        /// declared below, which OnConfigControlChanged raises.
        /// </summary>
        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged
        {
            add { configControlChanged += value; }
            remove { configControlChanged -= value; }
        }

        public IConfigControl ActiveConfigControl
        {
            get 
            {
                // Returns null when the selected page has no child or its child is not an
                // IConfigControl.
                if (this.tabControl1.SelectedTab.Controls.Count > 0)
                {
                    return this.tabControl1.SelectedTab.Controls[0] as IConfigControl;
                }

                return null;
            }
        }

        List<IConfigControl> configControls;
        public List<IConfigControl> ConfigControls
        {
            get { return configControls; }
        }


        /// <summary>
        /// This only controls whether the user can toggle the switch. Unlike the ReadOnly setter,
        /// it leaves the groups' ReadOnly values unchanged.
        /// </summary>
        public bool AllowControlGeofencingAccess
        {
            get
            {
                return this.enableGeofencingCheckBox.Enabled;
            }
            set
            {
                this.enableGeofencingCheckBox.Enabled = value;
            }
        }

        public bool EnableGeofence
        {
            get
            {
                return this.enableGeofencingCheckBox.Checked;
            }
            set
            {
                // CheckedChanged fires only if the value differs, and that handler raises
                // GeofenceEnabledChanged.
                this.enableGeofencingCheckBox.Checked = value;

                // Unlike the ReadOnly setter, this loop does not look at whether the switch itself
                // is Enabled.
                foreach (TabPage tab in this.tabControl1.TabPages)
                {
                    GeoFenceGroupUserControl g = tab.Controls[0] as GeoFenceGroupUserControl;
                    if (g != null)
                    {
                        // Group editability follows the check state even while the switch itself
                        // is locked.
                        g.ReadOnly = !enableGeofencingCheckBox.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Backing delegate for GeofenceEnabledChanged. It is null while there are no subscribers.
        /// </summary>
        private event EventHandler<GeofenceEnableChangedEventArgs> _geofenceEnableChanged;
        public event EventHandler<GeofenceEnableChangedEventArgs> GeofenceEnabledChanged
        {
            add { _geofenceEnableChanged += value; }
            remove { _geofenceEnableChanged -= value; }
        }

        /// <summary>
        /// Called only from the CheckedChanged handler, so it runs after each real change of the
        /// check state, whether made by the user or by the EnableGeofence setter.
        /// </summary>
        private void OnGeofenceEnableChanged()
        {
            bool enabled = this.enableGeofencingCheckBox.Checked;
            
            // The colour matrix is usable only while geofencing is on.
            colorMatricUserControl1.Enabled = enabled;

            // The null check is needed because raising the event with no subscribers would throw.
            if (_geofenceEnableChanged != null)
            {
                _geofenceEnableChanged(this, new GeofenceEnableChangedEventArgs(enabled));
            }
        }

        /// <summary>
        /// Subscribed to every group in the constructor. It passes the group number and new state
        /// from the event arguments to the colour matrix.
        /// </summary>
        private void OnGroupEnableChanged(object sender, GeofenceGroupEnableChangedEventArgs e)
        {
            colorMatricUserControl1.Set(e.GeofenceGroupNum, e.Enabled);
        }

        private event EventHandler<ConfigControlChangedEventArgs> configControlChanged;
        /// <summary>
        /// This is protected, so derived controls can also raise ConfigControlChanged.
        /// </summary>
        protected void OnConfigControlChanged(IConfigControl configControl)
        {
            if (configControlChanged != null)
            {
                configControlChanged(this, new ConfigControlChangedEventArgs(configControl));
            }
        }

        /// <summary>
        /// Only a single-digit number after "#GEO" matches. The parameters run to the end of the
        /// line, because "." does not match a newline.
        /// </summary>
        Regex geoFenceRegex = new Regex(@"\#GEO(?<num>\d):(?<geofenceParameters>.*)");
        /// <summary>
        /// A fixed en-US culture makes the device's "." decimal separator parse the same on any
        /// user locale.
        /// </summary>
        IFormatProvider deviceFormatProvider = new CultureInfo("en-US", false);

        /// <summary>
        /// Wired up in InitializeComponent. It fires both when the user changes tabs and when
        /// SelectedIndex is set in code.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pages without a child control are ignored.
            if (this.tabControl1.SelectedTab.Controls.Count > 0)
            {
                IConfigControl c = this.tabControl1.SelectedTab.Controls[0] as IConfigControl;
                if (c != null)
                {
                    // Subscribers receive the newly shown group as the active config control.
                    OnConfigControlChanged(c);
                }
            }
        }

        private void showAllZonesButton_Click(object sender, EventArgs e)
        {
            // The messages are rebuilt from the current control values, so the zones drawn reflect
            // unsaved edits and not what Initialize loaded.
            ConfigMessages cms = GetMessages();
            // The whole message set is turned into text and scanned, and each match gives the
            // parameter text of one geofence message.
            MatchCollection mc = geoFenceRegex.Matches(cms.ToString());
            double lat, lon;
            // TryParse always assigns its out argument, so these locals are set before they are
            // read in the drawing call.
            ushort radius, timit;
            // Becomes true only after a circle is actually drawn, so zones skipped below do not
            // cause zooming.
            bool enabledOneGeofence = false;

            if (mc.Count > 0)
            {
                // Existing zones are cleared only when the messages contain at least one geofence
                // entry. Otherwise the map is left as it was.
                MapConfig.Default.ShowGeoFenceZones = false;
                // Runs once, before any zone is drawn, so only the zones from this click stay on
                // the maps.
                foreach (IInterMap map in MapsManager.Default.MapsGeoFence.Values)
                    map.ClearAllCircles();

                foreach (Match m in mc)
                {
                    // For example, g[0]="1", g[2]="12.5", g[3]="-3.25", g[4]="1500", g[5]="250"
                    // and numeric g[6] to g[8] give a latitude of 12.5, a longitude of -3.25, a
                    // radius of 15.0, and 2 for the last argument, because the cast truncates 2.5.
                    string[] g = GH1x00Configurator.Common.Messages.ParamUtils.BuildParameterList(m.Groups["geofenceParameters"].Value);

                    // These patterns are unanchored, so each one only requires a matching
                    // substring somewhere in the field. The g[0] == "1" test is what limits
                    // drawing to enabled zones. g[1] is not checked.
                    if (g.Length >= 9 && 
                        Regex.IsMatch(g[0], @"0|1") &&
                        Regex.IsMatch(g[2], @"[-+]?\d*\.\d*") &&
                        Regex.IsMatch(g[3], @"[-+]?\d*\.\d*") &&
                        Regex.IsMatch(g[4], @"\d+") &&
                        Regex.IsMatch(g[5], @"\d+") &&
                        Regex.IsMatch(g[6], @"\d+") &&
                        Regex.IsMatch(g[7], @"\d+") &&
                        Regex.IsMatch(g[8], @"\d+") && 
                        g[0] == "1")
                    {
                        // A failed parse leaves 0, and the check below then skips the zone.
                        double.TryParse(g[2], System.Globalization.NumberStyles.Float, deviceFormatProvider, out lat);
                        // Longitude is read from g[3], and the drawing call below takes longitude
                        // before latitude.
                        double.TryParse(g[3], System.Globalization.NumberStyles.Float, deviceFormatProvider, out lon);
                        // A value above 65535, or one that fails to parse, gives 0.
                        ushort.TryParse(g[4], out radius);
                        // Both parses use the current culture. They read plain digit strings, so
                        // the fixed device culture is used only for the decimal fields.
                        ushort.TryParse(g[5], out timit);

                        // A latitude or longitude of exactly 0 is treated as unset, and that zone
                        // is not drawn.
                        if (lat != 0 && lon != 0)
                        {
                            // Both values are divided by 100. For example, 1500 becomes 15.0;
                            // the limit is the fence width, as the zone screens draw it.
                            MapsManager.Default.DrawCircle(TypeMap.GeoFence, lon, lat, radius / 100.0, false,
                                Color.Green, Color.Orange, (int)(timit / 100.0));
                            // One drawn zone is enough to trigger zooming below.
                            enabledOneGeofence = true;
                        }
                    }
                }

            }

            // The maps are zoomed to the zones only if at least one zone was drawn.
            if (enabledOneGeofence == true)
            {
                // Zoom only after every match has been processed, so the view covers all of the
                // zones drawn.
                foreach (IInterMap map in MapsManager.Default.MapsGeoFence.Values)
                    map.ZoomToAllZones();
            }
        }

        private void enableGeofencingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Uses neither sender nor e. OnGeofenceEnableChanged reads the check state directly
            // from the box.
            OnGeofenceEnableChanged();
        }
    }
}
