using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;
namespace TracksLogsMenu
{
    partial class PanelTrackPoints
    {
         /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel mapPanelContainer;
        private Panel logPanel; 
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelTrackPoints));
            this.mapPanelContainer = new System.Windows.Forms.Panel();
            this.logPanel = new System.Windows.Forms.Panel();
            this.collapsibleSplitter1 = new NJFLib.Controls.CollapsibleSplitter();
            this.SuspendLayout();
            // 
            // mapPanelContainer
            // 
            resources.ApplyResources(this.mapPanelContainer, "mapPanelContainer");
            this.mapPanelContainer.Name = "mapPanelContainer";
            this.mapPanelContainer.VisibleChanged += new System.EventHandler(this.mapPanelContainer_VisibleChanged);
            // 
            // logPanel
            // 
            resources.ApplyResources(this.logPanel, "logPanel");
            this.logPanel.Name = "logPanel";
            this.logPanel.LocationChanged += new System.EventHandler(this.logPanel_LocationChanged);
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.AnimationDelay = 1;
            this.collapsibleSplitter1.AnimationStep = 500;
            this.collapsibleSplitter1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter1.ControlToHide = this.logPanel;
            resources.ApplyResources(this.collapsibleSplitter1, "collapsibleSplitter1");
            this.collapsibleSplitter1.ExpandParentForm = false;
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.UseAnimations = true;
            this.collapsibleSplitter1.VisualStyle = NJFLib.Controls.VisualStyles.Mozilla;
            this.collapsibleSplitter1.LocationChanged += new System.EventHandler(this.collapsibleSplitter1_LocationChanged);
            // 
            // PanelTrackPoints
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mapPanelContainer);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.logPanel);
            this.Name = "PanelTrackPoints";
            this.ResumeLayout(false);

        }

        #endregion
        private NJFLib.Controls.CollapsibleSplitter collapsibleSplitter1;


    }
}
