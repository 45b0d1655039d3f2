/*
 * Shows a tabbed set of call-group editors (the designer creates five, with InternalNumber 0 to 4)
 * and lets callers treat them as one configuration section. Initialize gives each editor the
 * CallConfig message whose number matches its InternalNumber. GetMessages gathers one message back
 * from each editor in tab order. ClearChanges and ReadOnly are passed on to every editor.
 * Selecting another tab raises ConfigControlChanged with that tab's editor. Each method finds a
 * tab's editor as the first child control of the tab page.
 */
using GH1x00Configurator.Common.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    public partial class CallTabsUserControl : UserControl, IConfigContainer
    {
        /// <summary>
        /// Shared instance, created on the first read of Instance and returned on every later read.
        /// </summary>
        private static CallTabsUserControl _instance;
        /// <summary>
        /// Filled once in the constructor with the editors found on the tab pages, in tab order,
        /// and returned as-is by ConfigControls.
        /// </summary>
        private List<IConfigControl> _configControls;

        public static CallTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CallTabsUserControl();
                }

                return _instance;
            }
        }


        public void Initialize(ConfigMessages configMessages)
        {
			// A null collection leaves every editor as it was.
			if (configMessages == null) return;

			foreach (TabPage tabPage in this.tabControl1.TabPages)
			{
				// Editors are initialized only when the collection holds exactly five messages;
				// with any other count, no editor is touched.
				if(configMessages.Count == 5)
				{
					CallGroupUserControl callGroupUC = tabPage.Controls[0] as CallGroupUserControl;
					if (callGroupUC != null)
					{
						// Matching is by type and number, not by position: for example,
						// callGroupUserControl3 has InternalNumber 2, so it receives the
						// CallConfig message numbered 2 wherever that message sits in the
						// collection.
						GH1x00Configurator.Common.Messages.ConfigMessage configMessage = configMessages.FindFirstByTypeAndNumber(
							ConfigMessageType.CallConfig, 
							callGroupUC.InternalNumber
							);
						callGroupUC.Initialize(configMessage);
					}
				}
			}
        }

        public ConfigMessages GetMessages()
        {
            // A new collection is built on each call, so changing it later does not affect the
            // editors.
            ConfigMessages messages = new ConfigMessages();

            foreach (TabPage tabPage in this.tabControl1.TabPages)
            {
                CallGroupUserControl callGroupUC = tabPage.Controls[0] as CallGroupUserControl;
                if (callGroupUC != null)
                {
                    messages.Add(callGroupUC.GetMessage());
                }
            }
            return messages;
        }


        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;

        protected void OnConfigControlChanged(IConfigControl configControl)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation.
            var configControlChanged = this.ConfigControlChanged;

            if (configControlChanged != null)
            {
                configControlChanged(this, new ConfigControlChangedEventArgs(configControl));
            }
        }

        /// <summary>
        /// Returns null when the selected tab has no child controls or when its first child is not
        /// an IConfigControl.
        /// </summary>
        public IConfigControl ActiveConfigControl
        {
            get
            {
                if (this.tabControl1.SelectedTab.Controls.Count > 0)
                {
                    return this.tabControl1.SelectedTab.Controls[0] as IConfigControl;
                }
                return null;
            }
        }

        public List<IConfigControl> ConfigControls
        {
            get 
            {
                return this._configControls;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event is raised only when the newly selected tab's first child is an
            // IConfigControl.
            if (this.tabControl1.SelectedTab.Controls.Count > 0)
            {
                IConfigControl configControl = this.tabControl1.SelectedTab.Controls[0] as IConfigControl;

                if (configControl != null)
                {
                    this.OnConfigControlChanged(configControl);
                }
            }
        }

        public void ClearChanges()
        {
            foreach (TabPage tabPage in this.tabControl1.TabPages)
            {
                CallGroupUserControl callGroupUC = tabPage.Controls[0] as CallGroupUserControl;
                if (callGroupUC != null)
                {
                    callGroupUC.ClearChanges();
                }

            }
        }

        public void BuildControls()
        {
        }

        public bool ReadOnly
        {
            get
            {
                // Starts at true and is ANDed with each editor's flag, so the result is true only
                // when every editor is read-only. For example, flags true, false, true give false,
                // and with no editors the result is true.
                bool readonlyFlag = true;

                foreach (TabPage tabPage in this.tabControl1.TabPages)
                {
                    CallGroupUserControl callGroupUC = tabPage.Controls[0] as CallGroupUserControl;
                    if(callGroupUC != null)
                    {
                        readonlyFlag &= callGroupUC.ReadOnly;
                    }

                }
                return readonlyFlag;
            }
            set
            {
                // Assigns the same flag to every editor found, so a later read returns the
                // assigned value.
                foreach (TabPage tabPage in this.tabControl1.TabPages)
                {
                    CallGroupUserControl callGroupUC = tabPage.Controls[0] as CallGroupUserControl;
                    if (callGroupUC != null)
                    {
                        callGroupUC.ReadOnly = value;
                    }

                }
            }
        }

        public string HelpKeyword
        {
            get { return ""; }
        }
        
        public CallTabsUserControl()
        {
            InitializeComponent();

            // Turns off the visual-style background that the designer switched on, so each tab
            // page is drawn with its own BackColor.
            for (int i = 0; i < this.tabControl1.TabCount; i++ )
            {
                this.tabControl1.TabPages[i].UseVisualStyleBackColor = false;
            }

            this._configControls = new List<IConfigControl>();

            // Only children that are CallGroupUserControl instances are collected, which keeps
            // this list in step with the editors that the other members loop over.
            foreach(TabPage page in this.tabControl1.TabPages)
            {
                CallGroupUserControl cgUC = page.Controls[0] as CallGroupUserControl;
                if(cgUC != null)
                {
                    this._configControls.Add(cgUC);
                }
            }


        }
    }
}
