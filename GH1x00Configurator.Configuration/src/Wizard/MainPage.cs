/*
 * Shows the wizard's common settings page: a user name text box and a speaker level track bar
 * whose label echoes its value. Its controls are built in InitializePage, after the base page's
 * own setup. SetConfigMessages then binds the text box to the user name parameter of the first
 * Main message, so edits go straight into that message rather than being copied back later.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.GUI;

using GH1x00Configurator.Common.Properties;
using System.Text.RegularExpressions;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Wizard main page which contains common settings
    /// </summary>
    public class MainPage : WizardPage
    {
        TextBox userNameTextBox;
        System.Windows.Forms.Label label3;
        GroupBox groupBox2;
        GroupBox groupBox1;
        Label label6;
        /// <summary>
        /// Minimum and initial value are both 1; its ValueChanged handler keeps speakerLevelLabel
        /// showing the current value.
        /// </summary>
        TrackBar speakerLevelTrackBar;
        Label speakerLevelLabel;
        Label label8;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout, text and the ShowHelp flag of each control are read from the page's resources.
        /// SuspendLayout and BeginInit hold back layout until every property is applied.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPage));
            this.label3 = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.speakerLevelTrackBar = new System.Windows.Forms.TrackBar();
            this.speakerLevelLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.basePanel.SuspendLayout();
            this.speakerLevelTrackBar.BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.groupBox2);
            this.basePanel.Controls.Add(this.groupBox1);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // userNameTextBox
            // 
            resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
            this.userNameTextBox.Name = "userNameTextBox";
            this.localizedHelpProvider.SetShowHelp(this.userNameTextBox, ((bool)(resources.GetObject("userNameTextBox.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // speakerLevelTrackBar
            // 
            resources.ApplyResources(this.speakerLevelTrackBar, "speakerLevelTrackBar");
            this.speakerLevelTrackBar.Minimum = 1;
            this.speakerLevelTrackBar.Name = "speakerLevelTrackBar";
            this.localizedHelpProvider.SetShowHelp(this.speakerLevelTrackBar, ((bool)(resources.GetObject("speakerLevelTrackBar.ShowHelp"))));
            this.speakerLevelTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.speakerLevelTrackBar.Value = 1;
            this.speakerLevelTrackBar.ValueChanged += new System.EventHandler(this.speakerLevelTrackBar_ValueChanged);
            // 
            // speakerLevelLabel
            // 
            resources.ApplyResources(this.speakerLevelLabel, "speakerLevelLabel");
            this.speakerLevelLabel.Name = "speakerLevelLabel";
            this.localizedHelpProvider.SetShowHelp(this.speakerLevelLabel, ((bool)(resources.GetObject("speakerLevelLabel.ShowHelp"))));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.userNameTextBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.speakerLevelTrackBar);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.speakerLevelLabel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // MainPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "MainPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.speakerLevelTrackBar.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Constructor
        /// </summary>
        public MainPage()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ownerForm">Wizard's form</param>
        public MainPage(Form ownerForm)
            : base(ownerForm)
        {
        }

        /// <summary>
        /// Initializes wizard page
        /// </summary>
        protected override void InitializePage()
        {
            base.InitializePage();

            // The designer code uses basePanel, titleLabel and localizedHelpProvider from the base
            // page, so it runs after base initialization.
            InitializeComponent();
        }

        /// <summary>
        /// Sets configuration messages.
        /// Also sets databindings.
        /// </summary>
        /// <param name="configMessages">Configuration messages</param>
        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            // Only the first Main message is used; any later ones are ignored.
            ConfigMessage com01Message = configMessages.FindFirstByType(ConfigMessageType.Main);

            // The user name is bound only when a COM01 message exists with exactly nine
            // parameters; otherwise the text box is left as it was.
            if (com01Message != null && com01Message.Parameters.Count == 9)
            {
                // Binding "Text" a second time without clearing would throw, and this method can
                // run more than once.
                this.userNameTextBox.DataBindings.Clear();
                // Binds to the parameter object's Value property, so typed text is written into
                // that COM01 parameter, not into a copy.
                this.userNameTextBox.DataBindings.Add("Text",
                    com01Message.Parameters[(int)COM01Params.COM01_USERNAME_INDEX],
                    "Value");
            }

        }

        /// <summary>
        /// Syncs speaker level label with trackbar value
        /// </summary>
        void speakerLevelTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Invariant culture keeps the shown level as plain digits in any locale.
            speakerLevelLabel.Text = speakerLevelTrackBar.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Matches text such as M3.5.0/2:00, capturing month 3, week 5, weekDay 0, hour 2 and min 0
        /// as named groups. Being static, it is built once and shared by every page.
        /// </summary>
        static readonly Regex DayLightTimeRegex = new Regex(@"M(?<month>\d+)\.(?<week>\d+)\.(?<weekDay>\d+)/(?<hour>\d+):(?<min>\d+)", RegexOptions.CultureInvariant | RegexOptions.Compiled);
    }
}
