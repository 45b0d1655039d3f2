/*
 * A reusable WinForms control that pairs a navigation list with a content panel. Picking a list
 * item docks the item's control in the panel, points the SMS panel at the matching config control
 * and raises ConfigControlChanged. Most configuration members are virtual defaults that return
 * null or do nothing, so subclasses supply the real behaviour. F1 help opens a help file at a
 * keyword taken from the selection or from the SMS panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI.Help;
using GH1x00Configurator.Common.Messages;
using log4net;

namespace GH1x00Configurator.Configuration.Panels
{
    public class ControlsPanelUserControl : UserControl, IConfigControlsPanel
    {
        /// <summary>
        /// Backing delegate for ConfigControlChanged; it stays null until someone subscribes, so it
        /// must be checked before being invoked.
        /// </summary>
        protected EventHandler<ConfigControlChangedEventArgs> _configControlChanged;
        private Panel panel;
        protected ListBox navListBox;
        protected LinkLabel makeActiveLinkLabel;
        protected ConfigurationViaSmsPanel configurationViaSmsPanel;
        protected LinkLabel copyActiveLinkLabel;

        /// <summary>
        /// Starts at -1, the ListBox value for no selection, so the first selection of index 0
        /// differs from it and triggers Display.
        /// </summary>
        private int _prevNavListBoxIndex = -1;

        public ControlsPanelUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposed by reference through ConfigControls, so callers and subclasses share and can
        /// change this one list.
        /// </summary>
        protected List<IConfigControl> _configControls = new List<IConfigControl>();

        #region IConfigPanel Members

        public int ConfigurationGroupIndex
        {
            // Returns -1 while nothing in the list is selected.
            get { return (navListBox.SelectedIndex); }
        }

        public List<IConfigControl> ConfigControls
        {
            get { return _configControls; }
        }

        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged
        {
            add { _configControlChanged += value; }
            remove { _configControlChanged -= value; }
        }

        /// <summary>
        /// get the configcontrol for the specified type of configbase
        /// </summary>
        public virtual Control GetConfigControl(Type type)
        {
            // Default has no control for any type; subclasses return the matching one.
            return null;
        }

        public virtual void BuildMenuAndControls(string version)
        {
        }

        public virtual void InitializeGroups(ConfigMessages configuration)
        {
            // The base version ignores the configuration and only redraws the current selection.
            Display();
        }


        public virtual ConfigMessages GetConfigurationFromGroups()
        {
            return null;
        }

        public virtual void ClearChanges()
        {
        }

        #endregion

        /// <summary>
        /// when the selected item of the list box changes, display its configcontrol and set the sms control
        /// </summary>
        public virtual void Display()
        {
            // Clearing first keeps only one control docked at a time; the removed control is
            // detached, not disposed.
            panel.Controls.Clear();
            // If the selected value is not a Control, the panel stays empty and no change event is
            // raised.
            Control controlValue = navListBox.SelectedValue as Control;
            if (null != controlValue)
            {
                panel.Controls.Add(controlValue);
                controlValue.Dock = DockStyle.Fill;
                IConfigControl configControl = controlValue as IConfigControl;
                if (null != configControl)
                {
                    OnConfigControlChanged(configControl);
                }
                else
                {
                    // A container is not itself a config control, so its active child is reported
                    // instead.
                    IConfigContainer configContainer = controlValue as IConfigContainer;
                    if (null != configContainer)
                    {
                        OnConfigControlChanged(configContainer.ActiveConfigControl);
                    }
                }
            }
        }

        protected virtual void OnConfigControlChanged(IConfigControl configControl)
        {
            // fire event
            configurationViaSmsPanel.ConfigControl = configControl;
            // The SMS panel is updated before this check, so it follows the selection even with no
            // subscribers.
            if (null != _configControlChanged)
                _configControlChanged(this, new ConfigControlChangedEventArgs(configControl));
        }

        private void navListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Redraws only when the index actually moves, e.g. from 2 to 3, not when the event
            // repeats for index 2.
            if (navListBox.SelectedIndex != _prevNavListBoxIndex)
            {
                Display();
                _prevNavListBoxIndex = navListBox.SelectedIndex;
            }
        }

        private void ControlsPanelUserControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Handled stays false when the selection is not an IConfigBase, leaving the request to
            // default handling.
            IConfigBase configBase = navListBox.SelectedValue as IConfigBase;
            if (null != configBase)
            {
                LocalizedHelp.ShowHelp(this, "EN_help.chm",
                                       HelpNavigator.KeywordIndex, configBase.HelpKeyword);
                hlpevent.Handled = true;
            }
        }

        private void configurationViaSmsPanel_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LocalizedHelp.ShowHelp(this, "EN_help.chm",
                                   HelpNavigator.KeywordIndex, "Setting SMS");
            hlpevent.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // With disposing false only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays null because the designer code creates no components, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Builds the child controls, applies their layout from resources and wires the selection
        /// and help handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlsPanelUserControl));
            this.navListBox = new System.Windows.Forms.ListBox();
            this.panel = new System.Windows.Forms.Panel();
            this.makeActiveLinkLabel = new System.Windows.Forms.LinkLabel();
            this.configurationViaSmsPanel = new GH1x00Configurator.Configuration.ConfigurationViaSmsPanel();
            this.copyActiveLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // navListBox
            // 
            this.navListBox.FormattingEnabled = true;
            resources.ApplyResources(this.navListBox, "navListBox");
            this.navListBox.Name = "navListBox";
            this.navListBox.SelectedIndexChanged += new System.EventHandler(this.navListBox_SelectedIndexChanged);
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // makeActiveLinkLabel
            // 
            resources.ApplyResources(this.makeActiveLinkLabel, "makeActiveLinkLabel");
            this.makeActiveLinkLabel.Name = "makeActiveLinkLabel";
            this.makeActiveLinkLabel.TabStop = true;
            // 
            // configurationViaSmsPanel
            // 
            this.configurationViaSmsPanel.ConfigControl = null;
            resources.ApplyResources(this.configurationViaSmsPanel, "configurationViaSmsPanel");
            this.configurationViaSmsPanel.Name = "configurationViaSmsPanel";
            this.configurationViaSmsPanel.SmsText = "";
            this.configurationViaSmsPanel.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.configurationViaSmsPanel_HelpRequested);
            // 
            // copyActiveLinkLabel
            // 
            resources.ApplyResources(this.copyActiveLinkLabel, "copyActiveLinkLabel");
            this.copyActiveLinkLabel.Name = "copyActiveLinkLabel";
            this.copyActiveLinkLabel.TabStop = true;
            // 
            // ControlsPanelUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.copyActiveLinkLabel);
            this.Controls.Add(this.makeActiveLinkLabel);
            this.Controls.Add(this.configurationViaSmsPanel);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.navListBox);
            this.Name = "ControlsPanelUserControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ControlsPanelUserControl_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
