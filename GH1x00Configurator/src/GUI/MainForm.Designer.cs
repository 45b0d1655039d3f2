namespace GH1x00Configurator.GUI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MainMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.startWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.connectModemToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.exitFullScreenButton = new System.Windows.Forms.Button();
            this.gradientPanelMain = new Ascend.Windows.Forms.GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gradientPanelButtom = new Ascend.Windows.Forms.GradientPanel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.MainTitle = new Ascend.Windows.Forms.GradientCaption();
            this.imageList32 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.collapsibleSplitter1 = new NJFLib.Controls.CollapsibleSplitter();
            this.panelMainLeft = new System.Windows.Forms.Panel();
            this.panelNovigateMenu = new System.Windows.Forms.Panel();
            this.NavigateMenu = new Silver.UI.ToolBox();
            this.MainMenuTitle = new Ascend.Windows.Forms.GradientCaption();
            this.MainMenu.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.gradientPanelMain.SuspendLayout();
            this.gradientPanelButtom.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelMainLeft.SuspendLayout();
            this.panelNovigateMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonHelp,
            this.toolStripMenuItem3,
            this.toolStripMenuTools,
            this.toolStripSeparator5,
            this.connectToolStripMenuItem,
            this.connectModemToolStripMenuItem});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdatesToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            resources.ApplyResources(this.toolStripButtonHelp, "toolStripButtonHelp");
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.saveConfigToolStripMenuItem,
            this.toolStripMenuItem15,
            this.toolStripSeparator4,
            this.toolStripMenuItem8});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // saveConfigToolStripMenuItem
            // 
            resources.ApplyResources(this.saveConfigToolStripMenuItem, "saveConfigToolStripMenuItem");
            this.saveConfigToolStripMenuItem.Name = "saveConfigToolStripMenuItem";
            this.saveConfigToolStripMenuItem.Click += new System.EventHandler(this.saveConfigToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Click += new System.EventHandler(this.toolStripMenuItem15_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuTools
            // 
            this.toolStripMenuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startWizardToolStripMenuItem,
            this.addonsToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.toolStripMenuTools.Name = "toolStripMenuTools";
            resources.ApplyResources(this.toolStripMenuTools, "toolStripMenuTools");
            // 
            // startWizardToolStripMenuItem
            // 
            this.startWizardToolStripMenuItem.CheckOnClick = true;
            this.startWizardToolStripMenuItem.Name = "startWizardToolStripMenuItem";
            resources.ApplyResources(this.startWizardToolStripMenuItem, "startWizardToolStripMenuItem");
            this.startWizardToolStripMenuItem.Click += new System.EventHandler(this.startWizardToolStripMenuItem_Click);
            // 
            // addonsToolStripMenuItem
            // 
            this.addonsToolStripMenuItem.Name = "addonsToolStripMenuItem";
            resources.ApplyResources(this.addonsToolStripMenuItem, "addonsToolStripMenuItem");
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = global::GH1x00Configurator.Properties.Resources.con_track24x24;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // connectModemToolStripMenuItem
            // 
            this.connectModemToolStripMenuItem.Image = global::GH1x00Configurator.Properties.Resources.con_mod24x24;
            this.connectModemToolStripMenuItem.Name = "connectModemToolStripMenuItem";
            resources.ApplyResources(this.connectModemToolStripMenuItem, "connectModemToolStripMenuItem");
            this.connectModemToolStripMenuItem.Click += new System.EventHandler(this.connectModemToolStripMenuItem_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.exitFullScreenButton);
            this.panelMain.Controls.Add(this.gradientPanelMain);
            this.panelMain.Controls.Add(this.gradientPanelButtom);
            this.panelMain.Controls.Add(this.MainTitle);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // exitFullScreenButton
            // 
            resources.ApplyResources(this.exitFullScreenButton, "exitFullScreenButton");
            this.exitFullScreenButton.Image = global::GH1x00Configurator.Properties.Resources.fullscr;
            this.exitFullScreenButton.Name = "exitFullScreenButton";
            this.exitFullScreenButton.UseVisualStyleBackColor = true;
            this.exitFullScreenButton.Click += new System.EventHandler(this.exitFullScreenButton_Click);
            // 
            // gradientPanelMain
            // 
            this.gradientPanelMain.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.gradientPanelMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.gradientPanelMain, "gradientPanelMain");
            this.gradientPanelMain.GradientLowColor = System.Drawing.SystemColors.ButtonFace;
            this.gradientPanelMain.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanelMain.Name = "gradientPanelMain";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // gradientPanelButtom
            // 
            this.gradientPanelButtom.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.gradientPanelButtom.Border = new Ascend.Border(1);
            this.gradientPanelButtom.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ButtonShadow, System.Drawing.SystemColors.ButtonShadow);
            this.gradientPanelButtom.Controls.Add(this.buttonBack);
            this.gradientPanelButtom.Controls.Add(this.buttonWrite);
            this.gradientPanelButtom.Controls.Add(this.buttonNext);
            this.gradientPanelButtom.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.gradientPanelButtom, "gradientPanelButtom");
            this.gradientPanelButtom.ForeColor = System.Drawing.Color.Black;
            this.gradientPanelButtom.GradientHighColor = System.Drawing.Color.LightSkyBlue;
            this.gradientPanelButtom.GradientLowColor = System.Drawing.Color.MidnightBlue;
            this.gradientPanelButtom.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanelButtom.Name = "gradientPanelButtom";
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = false;
            // 
            // buttonWrite
            // 
            resources.ApplyResources(this.buttonWrite, "buttonWrite");
            this.buttonWrite.BackColor = System.Drawing.SystemColors.Control;
            this.buttonWrite.Image = global::GH1x00Configurator.Properties.Resources.ok;
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.UseVisualStyleBackColor = false;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.ForeColor = System.Drawing.Color.Transparent;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // MainTitle
            // 
            this.MainTitle.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.MainTitle.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ButtonShadow, System.Drawing.SystemColors.ButtonShadow);
            resources.ApplyResources(this.MainTitle, "MainTitle");
            this.MainTitle.ForeColor = System.Drawing.Color.White;
            this.MainTitle.GradientHighColor = System.Drawing.Color.LightSkyBlue;
            this.MainTitle.GradientLowColor = System.Drawing.Color.MidnightBlue;
            this.MainTitle.Name = "MainTitle";
            // 
            // imageList32
            // 
            this.imageList32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32.ImageStream")));
            this.imageList32.TransparentColor = System.Drawing.Color.Empty;
            this.imageList32.Images.SetKeyName(0, "contacts_ICO.ico");
            this.imageList32.Images.SetKeyName(1, "sms1_ICO.ico");
            this.imageList32.Images.SetKeyName(2, "config2.ico");
            this.imageList32.Images.SetKeyName(3, "clock.png");
            this.imageList32.Images.SetKeyName(4, "monit1_ICO.ico");
            this.imageList32.Images.SetKeyName(5, "flash.png");
            this.imageList32.Images.SetKeyName(6, "reports.png");
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.toolStripSeparator3,
            this.toolStripLabel2,
            this.toolStripSeparator1,
            this.toolStripLabel4,
            this.toolStripLabel5});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel5.Name = "toolStripLabel5";
            resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.AnimationDelay = 1;
            this.collapsibleSplitter1.AnimationStep = 500;
            this.collapsibleSplitter1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter1.ControlToHide = this.panelMainLeft;
            this.collapsibleSplitter1.ExpandParentForm = false;
            resources.ApplyResources(this.collapsibleSplitter1, "collapsibleSplitter1");
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.UseAnimations = true;
            this.collapsibleSplitter1.VisualStyle = NJFLib.Controls.VisualStyles.Mozilla;
            this.collapsibleSplitter1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.collapsibleSplitter1_MouseDoubleClick);
            // 
            // panelMainLeft
            // 
            this.panelMainLeft.Controls.Add(this.panelNovigateMenu);
            this.panelMainLeft.Controls.Add(this.MainMenuTitle);
            resources.ApplyResources(this.panelMainLeft, "panelMainLeft");
            this.panelMainLeft.Name = "panelMainLeft";
            // 
            // panelNovigateMenu
            // 
            this.panelNovigateMenu.Controls.Add(this.NavigateMenu);
            resources.ApplyResources(this.panelNovigateMenu, "panelNovigateMenu");
            this.panelNovigateMenu.Name = "panelNovigateMenu";
            this.panelNovigateMenu.TabStop = true;
            // 
            // NavigateMenu
            // 
            this.NavigateMenu.AllowDrop = true;
            this.NavigateMenu.AllowSwappingByDragDrop = false;
            this.NavigateMenu.BackColor = System.Drawing.SystemColors.Menu;
            this.NavigateMenu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.NavigateMenu, "NavigateMenu");
            this.NavigateMenu.InitialScrollDelay = 500;
            this.NavigateMenu.ItemBackgroundColor = System.Drawing.SystemColors.Desktop;
            this.NavigateMenu.ItemBorderColor = System.Drawing.SystemColors.Desktop;
            this.NavigateMenu.ItemHeight = 24;
            this.NavigateMenu.ItemHoverColor = System.Drawing.Color.White;
            this.NavigateMenu.ItemHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.ItemNormalColor = System.Drawing.SystemColors.Menu;
            this.NavigateMenu.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.ItemSelectedColor = System.Drawing.Color.White;
            this.NavigateMenu.ItemSelectedTextColor = System.Drawing.SystemColors.Desktop;
            this.NavigateMenu.ItemSpacing = 2;
            this.NavigateMenu.LargeImageList = this.imageList32;
            this.NavigateMenu.LargeItemSize = new System.Drawing.Size(64, 64);
            this.NavigateMenu.LayoutDelay = 10;
            this.NavigateMenu.Name = "NavigateMenu";
            this.NavigateMenu.ScrollDelay = 60;
            this.NavigateMenu.SelectAllTextWhileRenaming = true;
            this.NavigateMenu.SelectedTabIndex = -1;
            this.NavigateMenu.ShowOnlyOneItemPerRow = false;
            this.NavigateMenu.SmallImageList = this.imageList32;
            this.NavigateMenu.SmallItemSize = new System.Drawing.Size(32, 32);
            this.NavigateMenu.TabHeight = 30;
            this.NavigateMenu.TabHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.TabNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.TabSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.TabSpacing = 0;
            this.NavigateMenu.UseItemColorInRename = false;
            this.NavigateMenu.TabSelectionChanged += new Silver.UI.TabSelectionChangedHandler(this.NavigateMenu_TabSelectionChanged);
            this.NavigateMenu.ItemSelectionChanged += new Silver.UI.ItemSelectionChangedHandler(this.NavigateMenu_ItemSelectionChanged);
            this.NavigateMenu.Load += new System.EventHandler(this.NavigateMenu_Load);
            this.NavigateMenu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NavigateMenu_MouseClick);
            // 
            // MainMenuTitle
            // 
            this.MainMenuTitle.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.MainMenuTitle.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ButtonShadow, System.Drawing.SystemColors.ButtonShadow);
            resources.ApplyResources(this.MainMenuTitle, "MainMenuTitle");
            this.MainMenuTitle.ForeColor = System.Drawing.Color.White;
            this.MainMenuTitle.GradientHighColor = System.Drawing.Color.LightSkyBlue;
            this.MainMenuTitle.GradientLowColor = System.Drawing.Color.MidnightBlue;
            this.MainMenuTitle.Name = "MainMenuTitle";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.panelMainLeft);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MainMenu);
            this.Name = "MainForm";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.gradientPanelMain.ResumeLayout(false);
            this.gradientPanelButtom.ResumeLayout(false);
            this.gradientPanelButtom.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelMainLeft.ResumeLayout(false);
            this.panelNovigateMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip MainMenu;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuTools;
        private System.Windows.Forms.ToolStripMenuItem startWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addonsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ImageList imageList32;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem saveConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private Ascend.Windows.Forms.GradientPanel gradientPanelMain;
        private System.Windows.Forms.Panel panel1;
        private Ascend.Windows.Forms.GradientPanel gradientPanelButtom;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.CheckBox checkBox1;
        private Ascend.Windows.Forms.GradientCaption MainTitle;
        private NJFLib.Controls.CollapsibleSplitter collapsibleSplitter1;
        private System.Windows.Forms.Panel panelMainLeft;
        private Silver.UI.ToolBox NavigateMenu;
        private Ascend.Windows.Forms.GradientCaption MainMenuTitle;
        private System.Windows.Forms.Button exitFullScreenButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Panel panelNovigateMenu;
        private System.Windows.Forms.ToolStripButton connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton connectModemToolStripMenuItem;
    }
}
