namespace GH1x00Configurator.Common.GUI
{
    partial class AsyncOpWithCancelSplashForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsyncOpWithCancelSplashForm));
            this.Label = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.AccessibleDescription = null;
            this.Label.AccessibleName = null;
            resources.ApplyResources(this.Label, "Label");
            this.Label.Font = null;
            this.Label.Name = "Label";
            // 
            // ProgressBar
            // 
            this.ProgressBar.AccessibleDescription = null;
            this.ProgressBar.AccessibleName = null;
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            this.ProgressBar.BackgroundImage = null;
            this.ProgressBar.Font = null;
            this.ProgressBar.Name = "ProgressBar";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "CancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.Font = null;
            this.cancelButton.Name = "CancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AsyncOpWithCancelSplashForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.Label);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsyncOpWithCancelSplashForm";
            this.Opacity = 0.95;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label Label;
        protected System.Windows.Forms.Button cancelButton;
        protected System.Windows.Forms.ProgressBar ProgressBar;
    }
}
