/*
 * Runs the GPS step of the configuration wizard. A root checkbox, bound to the first parameter of
 * the GPS config message, switches three sub-option checkboxes on or off. Each sub-option checkbox
 * shows or hides its own follow-up wizard page. InitializePage builds the controls, and AddPages
 * appends the fix, tracking and geofence pages after the base pages. SetConfigMessages then binds
 * the root box to the loaded message, converting between "1"/"0" strings and booleans.
 */
using System;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.Wizard
{
    public class GpsCheckPointPage : CheckPointPage
    {
        private CheckBox geofencingCheckBox;
        private CheckBox trackingCheckBox;
        private CheckBox fixCheckBox;
        private ControlsEx.HelpIcon helpIcon2;
        private ControlsEx.HelpIcon helpIcon4;
        private ControlsEx.HelpIcon helpIcon3;
        /// <summary>
        /// These page instances are created once per page object, so AddPages and the checkbox
        /// handlers act on the same three pages.
        /// </summary>
        private IWizardPage _fixPage = new FixPage();
        private IWizardPage _trackingPage = new TrackingPage();
        private IWizardPage _geoFencePage = new GeoFencePage();

        public GpsCheckPointPage()
        {
        }

        public GpsCheckPointPage(Form owner) : base(owner)
        {
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            InitializeComponent();

            // The root box starts checked until SetConfigMessages binds it to the message's stored
            // value.
            this.rootCheckBox.Checked = true;
        }

        protected override void AddPages(System.Collections.Generic.IList<IWizardPage> pages)
        {
            base.AddPages(pages);
            pages.Add(_fixPage);
            pages.Add(_trackingPage);
            pages.Add(_geoFencePage);
        }

        public override void SetConfigMessages(Common.Messages.ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            // GPS enable
            Common.Messages.ConfigMessage message = configMessages.FindFirstByType(Common.Messages.ConfigMessageType.GPS);

            // The binding is made only when a GPS message exists with exactly seven parameters;
            // otherwise the root box keeps its current state and bindings.
            if ((message != null) && (message.Parameters.Count == 7))
            {
                Binding enableBinding = new Binding("Checked", message.Parameters[0], "Value");
                // OnPropertyChanged writes the parameter as soon as the box is toggled rather than
                // when the control is validated.
                enableBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                enableBinding.Format += new ConvertEventHandler(gpsEnableBinding_Format);
                enableBinding.Parse += new ConvertEventHandler(gpsEnableBinding_Parse);
                // Clearing first keeps a repeated call from adding a second binding to Checked,
                // which WinForms rejects.
                this.rootCheckBox.DataBindings.Clear();
                this.rootCheckBox.DataBindings.Add(enableBinding);
            }
        }

        /// <summary>
        /// When root checkbox checked change, all subcontrols must be disabled or enabled,
        /// depending on the root checkbox's state.
        /// </summary>
        protected override void OnRootCheckBoxCheckedChanged()
        {
            base.OnRootCheckBoxCheckedChanged();

            bool isItemsCheckboxEnabled = rootCheckBox.Checked;
            // Unchecking the root box clears and locks all three sub-boxes, which hides their
            // pages. Rechecking it checks all three again, so earlier individual choices are not
            // kept.
            fixCheckBox.Checked = isItemsCheckboxEnabled;
            fixCheckBox.Enabled = isItemsCheckboxEnabled;
            trackingCheckBox.Checked = isItemsCheckboxEnabled;
            trackingCheckBox.Enabled = isItemsCheckboxEnabled;
            geofencingCheckBox.Checked = isItemsCheckboxEnabled;
            geofencingCheckBox.Enabled = isItemsCheckboxEnabled;
        }

        private void gpsEnableBinding_Parse(object sender, ConvertEventArgs e)
        {
            // Parse runs from control to source: true is stored as "1" and false as "0".
            if ((bool)e.Value)
            {
                e.Value = "1";
            }
            else
            {
                e.Value = "0";
            }
        }

        private void gpsEnableBinding_Format(object sender, ConvertEventArgs e)
        {
            // Only the exact string "1" gives true; "0", "true" or " 1" all show as unchecked.
            if (e.Value.ToString() == "1")
            {
                e.Value = true;
            }
            else
            {
                e.Value = false;
            }
        }

        private void fixCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox sets whether the wizard shows the fix page.
            _fixPage.IsVisible = fixCheckBox.Checked;
        }

        private void trackingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _trackingPage.IsVisible = trackingCheckBox.Checked;
        }

        private void geofencingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _geoFencePage.IsVisible = geofencingCheckBox.Checked;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is released only on an explicit dispose, not from a
            // finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpsCheckPointPage));
            this.trackingCheckBox = new System.Windows.Forms.CheckBox();
            this.geofencingCheckBox = new System.Windows.Forms.CheckBox();
            this.fixCheckBox = new System.Windows.Forms.CheckBox();
            this.helpIcon2 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.helpIcon3 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.helpIcon4 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.itemsPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).BeginInit();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon4)).BeginInit();
            this.SuspendLayout();
            // 
            // rootCheckBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.rootCheckBox, resources.GetString("rootCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.rootCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rootCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.rootCheckBox, resources.GetString("rootCheckBox.HelpString"));
            this.localizedHelpProvider.SetShowHelp(this.rootCheckBox, ((bool)(resources.GetObject("rootCheckBox.ShowHelp"))));
            resources.ApplyResources(this.rootCheckBox, "rootCheckBox");
            // 
            // descriptionLabel
            // 
            this.localizedHelpProvider.SetShowHelp(this.descriptionLabel, ((bool)(resources.GetObject("descriptionLabel.ShowHelp"))));
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            // 
            // itemsPanel
            // 
            this.itemsPanel.Controls.Add(this.helpIcon4);
            this.itemsPanel.Controls.Add(this.helpIcon3);
            this.itemsPanel.Controls.Add(this.helpIcon2);
            this.itemsPanel.Controls.Add(this.fixCheckBox);
            this.itemsPanel.Controls.Add(this.geofencingCheckBox);
            this.itemsPanel.Controls.Add(this.trackingCheckBox);
            resources.ApplyResources(this.itemsPanel, "itemsPanel");
            this.localizedHelpProvider.SetShowHelp(this.itemsPanel, ((bool)(resources.GetObject("itemsPanel.ShowHelp"))));
            // 
            // helpLabel
            // 
            resources.ApplyResources(this.helpLabel, "helpLabel");
            this.localizedHelpProvider.SetShowHelp(this.helpLabel, ((bool)(resources.GetObject("helpLabel.ShowHelp"))));
            // 
            // groupBox2
            // 
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            resources.ApplyResources(this.groupBox2, "groupBox2");
            // 
            // helpIcon1
            // 
            resources.ApplyResources(this.helpIcon1, "helpIcon1");
            this.localizedHelpProvider.SetShowHelp(this.helpIcon1, ((bool)(resources.GetObject("helpIcon1.ShowHelp"))));
            // 
            // basePanel
            // 
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            resources.ApplyResources(this.basePanel, "basePanel");
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // trackingCheckBox
            // 
            resources.ApplyResources(this.trackingCheckBox, "trackingCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.trackingCheckBox, resources.GetString("trackingCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.trackingCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("trackingCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.trackingCheckBox, resources.GetString("trackingCheckBox.HelpString"));
            this.trackingCheckBox.Name = "trackingCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.trackingCheckBox, ((bool)(resources.GetObject("trackingCheckBox.ShowHelp"))));
            this.trackingCheckBox.UseVisualStyleBackColor = true;
            this.trackingCheckBox.CheckedChanged += new System.EventHandler(this.trackingCheckBox_CheckedChanged);
            // 
            // geofencingCheckBox
            // 
            resources.ApplyResources(this.geofencingCheckBox, "geofencingCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.geofencingCheckBox, resources.GetString("geofencingCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.geofencingCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("geofencingCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.geofencingCheckBox, resources.GetString("geofencingCheckBox.HelpString"));
            this.geofencingCheckBox.Name = "geofencingCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.geofencingCheckBox, ((bool)(resources.GetObject("geofencingCheckBox.ShowHelp"))));
            this.geofencingCheckBox.UseVisualStyleBackColor = true;
            this.geofencingCheckBox.CheckedChanged += new System.EventHandler(this.geofencingCheckBox_CheckedChanged);
            // 
            // fixCheckBox
            // 
            resources.ApplyResources(this.fixCheckBox, "fixCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.fixCheckBox, resources.GetString("fixCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.fixCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fixCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.fixCheckBox, resources.GetString("fixCheckBox.HelpString"));
            this.fixCheckBox.Name = "fixCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.fixCheckBox, ((bool)(resources.GetObject("fixCheckBox.ShowHelp"))));
            this.fixCheckBox.UseVisualStyleBackColor = true;
            this.fixCheckBox.CheckedChanged += new System.EventHandler(this.fixCheckBox_CheckedChanged);
            // 
            // helpIcon2
            // 
            this.helpIcon2.AssociatedControl = this.fixCheckBox;
            this.helpIcon2.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon2, "helpIcon2");
            this.helpIcon2.Name = "helpIcon2";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon2, ((bool)(resources.GetObject("helpIcon2.ShowHelp"))));
            this.helpIcon2.TabStop = false;
            // 
            // helpIcon3
            // 
            this.helpIcon3.AssociatedControl = this.trackingCheckBox;
            this.helpIcon3.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon3, "helpIcon3");
            this.helpIcon3.Name = "helpIcon3";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon3, ((bool)(resources.GetObject("helpIcon3.ShowHelp"))));
            this.helpIcon3.TabStop = false;
            // 
            // helpIcon4
            // 
            this.helpIcon4.AssociatedControl = this.geofencingCheckBox;
            this.helpIcon4.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon4, "helpIcon4");
            this.helpIcon4.Name = "helpIcon4";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon4, ((bool)(resources.GetObject("helpIcon4.ShowHelp"))));
            this.helpIcon4.TabStop = false;
            // 
            // GpsCheckPointPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "GpsCheckPointPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.itemsPanel.ResumeLayout(false);
            this.itemsPanel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).EndInit();
            this.basePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
