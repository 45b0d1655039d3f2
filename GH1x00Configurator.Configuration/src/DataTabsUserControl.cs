/*
 * A WinForms control that holds three tabs, each with one DataGroupUserControl built in
 * InitializeComponent, and passes container-level operations on to those groups. Initialize,
 * GetMessages, ClearChanges and ReadOnly each walk tabControl1.TabPages and act on a page's first
 * child when it is a DataGroupUserControl. The constructor fills _configControls from those same
 * children once InitializeComponent has run. Switching tabs raises ConfigControlChanged with the
 * newly shown control, and Instance lazily creates one shared control.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Configuration.Properties;

#endregion

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Hosts the data profile tabs.
    /// </summary>
    public class DataTabsUserControl : UserControl, IConfigContainer
    {
        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static DataTabsUserControl Instance
        {
            get
            {
                // Created on first access; later calls return the same control, so every caller of
                // Instance shares its tabs and their state.
                if (_instance == null)
                {
                    _instance = new DataTabsUserControl();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataTabsUserControl"/> is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if read only; otherwise, <c>false</c>.
        /// </value>
        public bool ReadOnly
        {
            get
            {
                // Starts at true and ANDs in each group's flag, so the result is true only when
                // every group is read-only; for example, groups false, true, true give false, and
                // with no group controls it stays true.
                bool readOnly = true;
                foreach (TabPage tabePage in tabControl1.TabPages)
                {
                    // Each page is expected to hold its group as its first child; the as cast
                    // yields null for any other control type, and that page is then skipped.
                    DataGroupUserControl dataGroupUserControl =
                        tabePage.Controls[0] as DataGroupUserControl;

                    if (dataGroupUserControl != null)
                    {
                        readOnly &= dataGroupUserControl.ReadOnly;
                    }
                }
                return readOnly;
            }
            set
            {
                foreach (TabPage tabePage in tabControl1.TabPages)
                {
                    DataGroupUserControl dataGroupUserControl =
                        tabePage.Controls[0] as DataGroupUserControl;

                    if (dataGroupUserControl != null)
                    {
                        // The same flag goes to every group, so setting and then reading ReadOnly
                        // returns the set value whenever at least one group exists.
                        dataGroupUserControl.ReadOnly = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the help keyword.
        /// </summary>
        /// <value>The help keyword.</value>
        public string HelpKeyword
        {
            // Fixed keyword, whichever tab is selected.
            get { return "Data"; }
        }

        public IConfigControl ActiveConfigControl
        {
            get
            {
                // Yields the selected page's first child as an IConfigControl, or null when the
                // page is empty or that child does not implement the interface.
                if (tabControl1.SelectedTab.Controls.Count > 0)
                {
                    return tabControl1.SelectedTab.Controls[0] as IConfigControl;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the config controls.
        /// </summary>
        /// <value>The config controls.</value>
        public List<IConfigControl> ConfigControls
        {
            // Returns the list filled in the constructor, not a copy, so changes made by a caller
            // show up here.
            get { return _configControls; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified config messages.
        /// </summary>
        /// <param name="configMessages">The config messages.</param>
        public void Initialize(ConfigMessages configMessages)
        {
            if (configMessages != null)
            {
                foreach (TabPage tabePage in tabControl1.TabPages)
                {
                    // This test does not depend on the page, so with fewer than three messages no
                    // group is initialized and every group keeps its current values.
                    if (configMessages.Count >= 3)
                    {
                        DataGroupUserControl dataGroupUserControl =
                            tabePage.Controls[0] as DataGroupUserControl;

                        if (dataGroupUserControl != null)
                        {
                            // Matches on InternalNumber (0, 1, 2 from the designer), not the
                            // displayed Number (1, 2, 3); for example, the second tab's group
                            // looks up DataConfig number 1.
                            ConfigMessage configMessage =
                                configMessages.FindFirstByTypeAndNumber(
                                    ConfigMessageType.DataConfig,
                                    dataGroupUserControl.InternalNumber);

                            dataGroupUserControl.Initialize(configMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        /// <returns></returns>
        public ConfigMessages GetMessages()
        {
            // Holds one message per group, in tab order.
            ConfigMessages configMessages = new ConfigMessages();
            foreach (TabPage tabePage in tabControl1.TabPages)
            {
                DataGroupUserControl dataGroupUserControl =
                    tabePage.Controls[0] as DataGroupUserControl;

                if (dataGroupUserControl != null)
                {
                    configMessages.Add(dataGroupUserControl.GetMessage());
                }
            }
            return configMessages;
        }

        /// <summary>
        /// Clears the changes.
        /// </summary>
        public void ClearChanges()
        {
            foreach (TabPage tabePage in tabControl1.TabPages)
            {
                DataGroupUserControl dataGroupUserControl =
                    tabePage.Controls[0] as DataGroupUserControl;

                if (dataGroupUserControl != null)
                {
                    // Each group resets its own change tracking; the container keeps none of its
                    // own.
                    dataGroupUserControl.ClearChanges();
                }
            }
        }

        /// <summary>
        /// Tabs and groups come from InitializeComponent, so nothing is built here.
        /// </summary>
        public void BuildControls()
        {
        }
        #endregion

        #region IConfigControl Members
        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;
        #endregion
        #region Protected Members

        /// <summary>
        /// Called when config control changed.
        /// </summary>
        /// <param name="configControl">The config control.</param>
        protected void OnConfigControlChanged(IConfigControl configControl)
        {
            // With no subscribers the event field is null, and invoking it would throw.
            if (ConfigControlChanged != null)
            {
                ConfigControlChanged(this,
                                     new ConfigControlChangedEventArgs(configControl));
            }
        }
        #endregion

        #region EventHandling
        #region Event Handling
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips empty pages and children that are not config controls, so subscribers only
            // ever receive a non-null control.
            if (tabControl1.SelectedTab.Controls.Count > 0)
            {
                IConfigControl configControl =
                    tabControl1.SelectedTab.Controls[0] as IConfigControl;

                if (configControl != null)
                {
                    OnConfigControlChanged(configControl);
                }
            }
        }
        #endregion
        #endregion

        #region Members
        /// <summary>
        /// Filled once in the constructor with the three group controls, in tab order.
        /// </summary>
        private List<IConfigControl> _configControls;
        /// <summary>
        /// Backing field for Instance; it stays null until first access.
        /// </summary>
        private static DataTabsUserControl _instance;
        private Label configGroupLabel;
        private Label separatorLabel;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGroupUserControl dataGroupUserControl1;
        private DataGroupUserControl dataGroupUserControl2;
        private TabPage tabPage3;
        private DataGroupUserControl dataGroupUserControl3;
        private IContainer components = null;
        #endregion
        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTabsUserControl"/> class.
        /// </summary>
        public DataTabsUserControl()
        {
            // Must run first, because the loop below reads tabControl1 and its pages, which do not
            // exist until this call creates them.
            InitializeComponent();

            _configControls = new List<IConfigControl>();

            foreach (TabPage tabePage in tabControl1.TabPages)
            {
                DataGroupUserControl dataGroupUserControl =
                    tabePage.Controls[0] as DataGroupUserControl;

                if (dataGroupUserControl != null)
                {
                    _configControls.Add(dataGroupUserControl);
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only during explicit disposal; the base
            // call handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates three pages whose groups get InternalNumber 0, 1, 2 and Number 1, 2, 3.
        /// SelectedIndex is set to 0 before the SelectedIndexChanged handler is attached, so no
        /// ConfigControlChanged is raised for the first tab.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataTabsUserControl));
            this.configGroupLabel = new Label();
            this.separatorLabel = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.dataGroupUserControl1 = new DataGroupUserControl();
            this.tabPage2 = new TabPage();
            this.dataGroupUserControl2 = new DataGroupUserControl();
            this.tabPage3 = new TabPage();
            this.dataGroupUserControl3 = new DataGroupUserControl();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.Name = "separatorLabel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGroupUserControl1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGroupUserControl1
            // 
            this.dataGroupUserControl1.InternalNumber = 0;
            resources.ApplyResources(this.dataGroupUserControl1, "dataGroupUserControl1");
            this.dataGroupUserControl1.Name = "dataGroupUserControl1";
            this.dataGroupUserControl1.Number = 1;
            this.dataGroupUserControl1.ReadOnly = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGroupUserControl2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGroupUserControl2
            // 
            this.dataGroupUserControl2.InternalNumber = 1;
            resources.ApplyResources(this.dataGroupUserControl2, "dataGroupUserControl2");
            this.dataGroupUserControl2.Name = "dataGroupUserControl2";
            this.dataGroupUserControl2.Number = 2;
            this.dataGroupUserControl2.ReadOnly = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGroupUserControl3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dataGroupUserControl3
            // 
            this.dataGroupUserControl3.InternalNumber = 2;
            resources.ApplyResources(this.dataGroupUserControl3, "dataGroupUserControl3");
            this.dataGroupUserControl3.Name = "dataGroupUserControl3";
            this.dataGroupUserControl3.Number = 3;
            this.dataGroupUserControl3.ReadOnly = false;
            // 
            // DataTabsUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "DataTabsUserControl";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
