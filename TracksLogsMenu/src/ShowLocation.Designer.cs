namespace TracksLogsMenu
{
    partial class ShowLocation
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowLocation));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.latitudeTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.longitudeTextBox = new System.Windows.Forms.TextBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.showButton = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.gradientPanel1 = new Ascend.Windows.Forms.GradientPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.latitudeTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.longitudeTextBox, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // latitudeTextBox
            // 
            resources.ApplyResources(this.latitudeTextBox, "latitudeTextBox");
            this.errorProvider.SetIconAlignment(this.latitudeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("latitudeTextBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.latitudeTextBox, ((int)(resources.GetObject("latitudeTextBox.IconPadding"))));
            this.latitudeTextBox.Name = "latitudeTextBox";
            this.latitudeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.coordinateTextBox_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // longitudeTextBox
            // 
            resources.ApplyResources(this.longitudeTextBox, "longitudeTextBox");
            this.errorProvider.SetIconAlignment(this.longitudeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("longitudeTextBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.longitudeTextBox, ((int)(resources.GetObject("longitudeTextBox.IconPadding"))));
            this.longitudeTextBox.Name = "longitudeTextBox";
            this.longitudeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.coordinateTextBox_Validating);
            // 
            // closeButton
            // 
            this.closeButton.CausesValidation = false;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Image = global::TracksLogsMenu.Properties.Resources.cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // showButton
            // 
            this.showButton.Image = global::TracksLogsMenu.Properties.Resources.showloc;
            resources.ApplyResources(this.showButton, "showButton");
            this.showButton.Name = "showButton";
            this.showButton.UseVisualStyleBackColor = true;
            this.showButton.Click += new System.EventHandler(this.showButton_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.gradientPanel1.Controls.Add(this.closeButton);
            this.gradientPanel1.Controls.Add(this.showButton);
            this.gradientPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.GradientLowColor = System.Drawing.SystemColors.ButtonFace;
            this.gradientPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // ShowLocation
            // 
            this.AcceptButton = this.showButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ShowLocation";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowLocation_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox latitudeTextBox;
        private System.Windows.Forms.TextBox longitudeTextBox;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button showButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Ascend.Windows.Forms.GradientPanel gradientPanel1;
    }
}
