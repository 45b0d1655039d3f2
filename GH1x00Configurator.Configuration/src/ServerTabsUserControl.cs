/*
 * Hosts server configuration panels on the pages of a tab control and acts as one IConfigContainer
 * over them. Initialize, GetMessages, ClearChanges and ReadOnly each walk the tab pages, take the
 * first child of each page, and forward the call to it when it is a ServerGroupUserControl. The
 * panel's InternalNumber links it to its Server message, both when loading and when writing back.
 * Switching tabs raises ConfigControlChanged with the newly shown panel. A lazily created shared
 * instance is available through Instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Container of server panels, one per tab page. Each panel's InternalNumber selects the server
    /// message it reads and writes.
    /// </summary>
    public class ServerTabsUserControl : System.Windows.Forms.UserControl, IConfigContainer
    {
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.Label configGroupLabel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Each panel's InternalNumber is set in InitializeComponent, and Initialize uses that
        /// value as the lookup key for the panel's Server message.
        /// </summary>
        private ServerGroupUserControl serverGroupUserControl3;
        private System.Windows.Forms.TabPage tabPage4;
        private ServerGroupUserControl serverGroupUserControl4;
        private System.Windows.Forms.TabPage tabPage5;
        private ServerGroupUserControl serverGroupUserControl5;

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
        /// Sizes, positions and texts come from the resource file through ApplyResources. Layout is
        /// suspended while children are added and resumed at the end, so the layout runs once
        /// rather than after every change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerTabsUserControl));
            this.separatorLabel = new System.Windows.Forms.Label();
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.serverGroupUserControl3 = new GH1x00Configurator.Configuration.ServerGroupUserControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.serverGroupUserControl4 = new GH1x00Configurator.Configuration.ServerGroupUserControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.serverGroupUserControl5 = new GH1x00Configurator.Configuration.ServerGroupUserControl();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.Name = "separatorLabel";
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.serverGroupUserControl3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // serverGroupUserControl3
            // 
            this.serverGroupUserControl3.InternalNumber = 0;
            resources.ApplyResources(this.serverGroupUserControl3, "serverGroupUserControl3");
            this.serverGroupUserControl3.Name = "serverGroupUserControl3";
            this.serverGroupUserControl3.Number = 2;
            this.serverGroupUserControl3.ReadOnly = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.serverGroupUserControl4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // serverGroupUserControl4
            // 
            this.serverGroupUserControl4.InternalNumber = 1;
            resources.ApplyResources(this.serverGroupUserControl4, "serverGroupUserControl4");
            this.serverGroupUserControl4.Name = "serverGroupUserControl4";
            this.serverGroupUserControl4.Number = 3;
            this.serverGroupUserControl4.ReadOnly = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.serverGroupUserControl5);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // serverGroupUserControl5
            // 
            this.serverGroupUserControl5.InternalNumber = 2;
            resources.ApplyResources(this.serverGroupUserControl5, "serverGroupUserControl5");
            this.serverGroupUserControl5.Name = "serverGroupUserControl5";
            this.serverGroupUserControl5.Number = 4;
            this.serverGroupUserControl5.ReadOnly = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "ServerTabsUserControl";
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds the subscribers added through the public ConfigControlChanged accessors. It is
        /// null while nobody is subscribed, which is why OnConfigControlChanged checks it before
        /// invoking.
        /// </summary>
        private event EventHandler<ConfigControlChangedEventArgs> _configControlChanged;

        private System.ComponentModel.IContainer components = null;

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because the loops below read tabControl1 and its
        /// pages, which exist only after it has run.
        /// </summary>
        public ServerTabsUserControl()
        {
            InitializeComponent();

            // Turns off the visual-style background on every tab page, overriding the designer
            // setting.
            for (int iTabPages = 0; iTabPages < tabControl1.TabCount; iTabPages++)
            {
                tabControl1.TabPages[iTabPages].UseVisualStyleBackColor = false;
            }
            configControls = new List<IConfigControl>();

            // The list is filled once, here. Later changes to the tab pages are not reflected in
            // ConfigControls.
            foreach (TabPage tbPage in tabControl1.TabPages)
            {
                // Only the first child of each page is inspected. Every tab page must have at
                // least one child control, or indexing Controls[0] throws.
                ServerGroupUserControl sgUC = tbPage.Controls[0] as ServerGroupUserControl;

                if (sgUC != null)
                {
                    configControls.Add(sgUC);
                }
            }
        }

        /// <summary>
        /// Created on the first read of Instance and returned unchanged after that. A control made
        /// with the public constructor is a separate object and does not become the shared
        /// instance.
        /// </summary>
        private static ServerTabsUserControl _instance;
        public static ServerTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ServerTabsUserControl();
                }
                return _instance;
            }
        }

        #endregion
        /// <summary>
        /// Exposes the tab control itself, so callers can reach its pages and selection directly.
        /// </summary>
        public System.Windows.Forms.TabControl TabControl1
        {
            get { return tabControl1; }
        }

        #region IConfigContainer Members

        /// <summary>
        /// A null collection does nothing, so every panel keeps its current values and change
        /// flags.
        /// </summary>
        public void Initialize(ConfigMessages configMessages)
        {
            if (configMessages != null)
            {
                foreach (TabPage tbPage in tabControl1.TabPages)
                {
                    ServerGroupUserControl sgUC = tbPage.Controls[0] as ServerGroupUserControl;

                    if (sgUC != null)
                    {
                        // Each panel is matched by message type and its own InternalNumber.
                        // Whatever the lookup returns, including no match, is passed straight to
                        // the panel.
                        ConfigMessage _cm = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Server, sgUC.InternalNumber);
                        sgUC.Initialize(_cm);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new collection on each call. It is empty when no page has a
        /// ServerGroupUserControl as its first child.
        /// </summary>
        public ConfigMessages GetMessages()
        {
            ConfigMessages messages = new ConfigMessages();

            foreach (TabPage tbPage in tabControl1.TabPages)
            {
                ServerGroupUserControl sgUC = tbPage.Controls[0] as ServerGroupUserControl;

                if (sgUC != null)
                {
                    // Produces one message per server panel in tab order, whether changed or not.
                    // The Changed flag on each message tells the caller which ones to use.
                    messages.Add(sgUC.GetMessage());
                }
            }
            return messages;
        }

        /// <summary>
        /// Forwards to each panel, so afterwards no panel reports changes until the user edits
        /// again or the panel reloads.
        /// </summary>
        public void ClearChanges()
        {
            foreach (TabPage tbPage in tabControl1.TabPages)
            {
                ServerGroupUserControl sgUC = tbPage.Controls[0] as ServerGroupUserControl;

                if (sgUC != null)
                {
                    sgUC.ClearChanges();
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Starts true and ANDs in each panel, so the container is read-only only when
                // every panel is. With no server panels it reports true.
                bool _readOnly = true;

                foreach (TabPage tbPage in tabControl1.TabPages)
                {
                    ServerGroupUserControl sgUC = tbPage.Controls[0] as ServerGroupUserControl;

                    if (sgUC != null)
                    {
                        _readOnly &= sgUC.ReadOnly;
                    }
                }
                return _readOnly;
            }
            // Sends the same value to every server panel, enabling or disabling all of them
            // together.
            set
            {
                foreach (TabPage tbPage in tabControl1.TabPages)
                {
                    ServerGroupUserControl sgUC = tbPage.Controls[0] as ServerGroupUserControl;

                    if (sgUC != null)
                    {
                        sgUC.ReadOnly = value;
                    }
                }
            }
        }

        /// <summary>
        /// Does no work, since the panels are already created by InitializeComponent.
        /// </summary>
        public void BuildControls()
        {

        }

        /// <summary>
        /// Fixed keyword that the help lookup uses for the whole container, whichever tab is
        /// selected.
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return "Server";
            }
        }
        #endregion

        #region IConfigContainer Members


        /// <summary>
        /// Explicit accessors forward to the private event so OnConfigControlChanged can raise it.
        /// </summary>
        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged
        {
            add { _configControlChanged += value; }
            remove { _configControlChanged -= value; }
        }

        public IConfigControl ActiveConfigControl
        {
            get
            {
                // Returns the selected page's first child, or null when the page is empty or that
                // child is not an IConfigControl.
                if (tabControl1.SelectedTab.Controls.Count > 0)
                {
                    return tabControl1.SelectedTab.Controls[0] as IConfigControl;
                }
                else return null;

            }
        }

        /// <summary>
        /// Filled only in the constructor. The getter returns this same list object, so a caller
        /// that adds or removes items changes it for every other caller too.
        /// </summary>
        private List<IConfigControl> configControls;
        public List<IConfigControl> ConfigControls
        {
            get
            {
                return (configControls);
            }
        }

        /// <summary>
        /// Passes this container as the sender and wraps the given control in the event arguments,
        /// so handlers learn both the source and the panel that is now active.
        /// </summary>
        protected void OnConfigControlChanged(IConfigControl configControl)
        {
            if (_configControlChanged != null)
            {
                _configControlChanged(this, new ConfigControlChangedEventArgs(configControl));
            }
        }
        #endregion


        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Only a tab switch raises ConfigControlChanged. Pages whose first child is not an
            // IConfigControl raise nothing.
            if (tabControl1.SelectedTab.Controls.Count > 0)
            {
                IConfigControl _activeConfigControl = tabControl1.SelectedTab.Controls[0] as IConfigControl;

                if (_activeConfigControl != null)
                {
                    OnConfigControlChanged(_activeConfigControl);
                }
            }
        }

    }
}
