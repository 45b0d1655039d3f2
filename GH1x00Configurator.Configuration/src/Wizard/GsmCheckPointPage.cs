/*
 * Builds a wizard page for GSM: a root check box bound to the enable flag of the GSM configuration
 * message, and four feature check boxes that each show or hide one follow-up page. InitializePage
 * lays out the controls and checks the root box. AddPages then hands the four page instances to
 * the wizard, and SetConfigMessages binds the root box to the message. A change to the root box
 * flows on to the feature boxes, whose handlers set each page's IsVisible, so the root state
 * decides which of the four pages are marked visible.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;


using GH1x00Configurator.Configuration.Wizard;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Wizard page whose root check box switches GSM messaging on or off, with one check box for
    /// each follow-up page it adds to the wizard.
    /// </summary>
    public class GsmCheckPointPage : CheckPointPage
    {
        private System.Windows.Forms.CheckBox callCheckBox;
        private System.Windows.Forms.CheckBox scallCheckBox;
        private System.Windows.Forms.CheckBox alramCheckBox;
        private System.Windows.Forms.CheckBox smsCheckBox;
        /// <summary>
        /// Each of these help icons is tied in InitializeComponent to one feature box: 2 to SMS, 3
        /// to alarm, 4 to silent call and 5 to call.
        /// </summary>
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon5;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon4;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon3;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon2;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created with the page, so the same four instances are both given to the wizard in
        /// AddPages and later shown or hidden by the check box handlers.
        /// </summary>
        private IWizardPage _smsPackagePage = new SmsPage();
        private IWizardPage _alarmPage = new AlarmPage();
        private IWizardPage _silentCallPage = new SilentCallPage();
        private IWizardPage _callPage = new CallPage();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after base.InitializePage, so the inherited root box, panels, group boxes and first
        /// help icon already exist and only get resources applied here. The four feature boxes and
        /// their help icons are new and are placed in itemsPanel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GsmCheckPointPage));
            this.smsCheckBox = new System.Windows.Forms.CheckBox();
            this.alramCheckBox = new System.Windows.Forms.CheckBox();
            this.scallCheckBox = new System.Windows.Forms.CheckBox();
            this.callCheckBox = new System.Windows.Forms.CheckBox();
            this.helpIcon2 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.helpIcon3 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.helpIcon4 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.helpIcon5 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.itemsPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon5)).BeginInit();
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
            this.itemsPanel.Controls.Add(this.helpIcon5);
            this.itemsPanel.Controls.Add(this.helpIcon4);
            this.itemsPanel.Controls.Add(this.helpIcon3);
            this.itemsPanel.Controls.Add(this.helpIcon2);
            this.itemsPanel.Controls.Add(this.callCheckBox);
            this.itemsPanel.Controls.Add(this.scallCheckBox);
            this.itemsPanel.Controls.Add(this.alramCheckBox);
            this.itemsPanel.Controls.Add(this.smsCheckBox);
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
            // groupBox1
            // 
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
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
            // smsCheckBox
            // 
            resources.ApplyResources(this.smsCheckBox, "smsCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.smsCheckBox, resources.GetString("smsCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.smsCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("smsCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.smsCheckBox, resources.GetString("smsCheckBox.HelpString"));
            this.smsCheckBox.Name = "smsCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.smsCheckBox, ((bool)(resources.GetObject("smsCheckBox.ShowHelp"))));
            this.smsCheckBox.UseVisualStyleBackColor = true;
            this.smsCheckBox.CheckedChanged += new System.EventHandler(this.smsCheckBox_CheckedChanged);
            // 
            // alramCheckBox
            // 
            resources.ApplyResources(this.alramCheckBox, "alramCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.alramCheckBox, resources.GetString("alramCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.alramCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("alramCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.alramCheckBox, resources.GetString("alramCheckBox.HelpString"));
            this.alramCheckBox.Name = "alramCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.alramCheckBox, ((bool)(resources.GetObject("alramCheckBox.ShowHelp"))));
            this.alramCheckBox.UseVisualStyleBackColor = true;
            this.alramCheckBox.CheckedChanged += new System.EventHandler(this.alramCheckBox_CheckedChanged);
            // 
            // scallCheckBox
            // 
            resources.ApplyResources(this.scallCheckBox, "scallCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.scallCheckBox, resources.GetString("scallCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.scallCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("scallCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.scallCheckBox, resources.GetString("scallCheckBox.HelpString"));
            this.scallCheckBox.Name = "scallCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.scallCheckBox, ((bool)(resources.GetObject("scallCheckBox.ShowHelp"))));
            this.scallCheckBox.UseVisualStyleBackColor = true;
            this.scallCheckBox.CheckedChanged += new System.EventHandler(this.scallCheckBox_CheckedChanged);
            // 
            // callCheckBox
            // 
            resources.ApplyResources(this.callCheckBox, "callCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.callCheckBox, resources.GetString("callCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.callCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("callCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.callCheckBox, resources.GetString("callCheckBox.HelpString"));
            this.callCheckBox.Name = "callCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.callCheckBox, ((bool)(resources.GetObject("callCheckBox.ShowHelp"))));
            this.callCheckBox.UseVisualStyleBackColor = true;
            this.callCheckBox.CheckedChanged += new System.EventHandler(this.callCheckBox_CheckedChanged);
            // 
            // helpIcon2
            // 
            this.helpIcon2.AssociatedControl = this.smsCheckBox;
            this.helpIcon2.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon2, "helpIcon2");
            this.helpIcon2.Name = "helpIcon2";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon2, ((bool)(resources.GetObject("helpIcon2.ShowHelp"))));
            this.helpIcon2.TabStop = false;
            // 
            // helpIcon3
            // 
            this.helpIcon3.AssociatedControl = this.alramCheckBox;
            this.helpIcon3.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon3, "helpIcon3");
            this.helpIcon3.Name = "helpIcon3";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon3, ((bool)(resources.GetObject("helpIcon3.ShowHelp"))));
            this.helpIcon3.TabStop = false;
            // 
            // helpIcon4
            // 
            this.helpIcon4.AssociatedControl = this.scallCheckBox;
            this.helpIcon4.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon4, "helpIcon4");
            this.helpIcon4.Name = "helpIcon4";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon4, ((bool)(resources.GetObject("helpIcon4.ShowHelp"))));
            this.helpIcon4.TabStop = false;
            // 
            // helpIcon5
            // 
            this.helpIcon5.AssociatedControl = this.callCheckBox;
            this.helpIcon5.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon5.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon5, "helpIcon5");
            this.helpIcon5.Name = "helpIcon5";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon5, ((bool)(resources.GetObject("helpIcon5.ShowHelp"))));
            this.helpIcon5.TabStop = false;
            // 
            // GsmCheckPointPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "GsmCheckPointPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.itemsPanel.ResumeLayout(false);
            this.itemsPanel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.basePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            InitializeComponent();
            // Checking the root box runs OnRootCheckBoxCheckedChanged, which ticks all four
            // feature boxes and so makes every follow-up page visible from the start.
            rootCheckBox.Checked = true;
        }

        protected override void AddPages(IList<IWizardPage> pages)
        {
            base.AddPages(pages);
            // Follow-up pages are added in this order, after those of the base page, and each
            // one's visibility then follows its own check box.
            pages.Add(_smsPackagePage);
            pages.Add(_alarmPage);
            pages.Add(_silentCallPage);
            pages.Add(_callPage);
        }

        public GsmCheckPointPage() 
        { }

        public GsmCheckPointPage(Form owner)
            : base(owner)
        { }

        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            ConfigMessage msg = configMessages.FindFirstByType (ConfigMessageType.GSM);
            // Only a GsmEnable message with exactly 16 parameters is bound; with any other count
            // the root box keeps its current binding and state.
            if (msg != null && msg.Parameters.Count == 16)
            {
                // Parameter 0 carries the enable flag as the string "1" or "0", converted by the
                // Format and Parse handlers below.
                Binding enb = new Binding("Checked", msg.Parameters[0], "Value");
                enb.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                enb.Format += new ConvertEventHandler (gsmEnableBinding_Format);
                enb.Parse += new ConvertEventHandler(gsmEnableBinding_Parse);
                // Clearing first keeps a second call from adding a second binding to the same
                // Checked property.
                rootCheckBox.DataBindings.Clear();
                rootCheckBox.DataBindings.Add(enb);
            }
        }

        /// <summary>
        /// Turns the check box state back into the "1" or "0" string held in parameter 0. With
        /// OnPropertyChanged this runs on each click, so the message follows the box at once.
        /// </summary>
        private void gsmEnableBinding_Parse(object sender, ConvertEventArgs e)
        {
            if ((bool)e.Value)
                e.Value = "1";
            else
                e.Value = "0";
        }

        private void gsmEnableBinding_Format(object sender, ConvertEventArgs e)
        {
            // Any value other than "1", including "0" or an empty string, shows as unchecked.
            if (e.Value.ToString() == "1")
                e.Value = true;
            else
                e.Value = false;
        }

        protected override void OnRootCheckBoxCheckedChanged()
        {
            base.OnRootCheckBoxCheckedChanged ();
            // Turning the root off also unchecks and greys out every feature box, so all four
            // follow-up pages are hidden together.
            bool enable = rootCheckBox.Checked;
            smsCheckBox.Checked = enable;
            smsCheckBox.Enabled = enable;
            alramCheckBox.Checked = enable;
            alramCheckBox.Enabled = enable;
            scallCheckBox.Checked = enable;
            scallCheckBox.Enabled = enable;
            callCheckBox.Checked = enable;
            callCheckBox.Enabled = enable;
        }

        /// <summary>
        /// CheckedChanged fires only when the state really changes, so these handlers also run when
        /// OnRootCheckBoxCheckedChanged flips the boxes. Unchecking one box hides only its own
        /// page.
        /// </summary>
        private void smsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _smsPackagePage.IsVisible = smsCheckBox.Checked;
        }

        private void alramCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _alarmPage.IsVisible = alramCheckBox.Checked;
        }

        private void scallCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _silentCallPage.IsVisible = scallCheckBox.Checked;
        }

        private void callCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _callPage.IsVisible = callCheckBox.Checked;
        }


    }
}
