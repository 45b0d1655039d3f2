/*
 * A modal list dialog: the all-layers entry comes first, then the given layer names, and the
 * caller reads SelectedLayer after OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalterex.Mapping.MapX
{
	public class ViewEntireLayerDialog : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox layersListBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The all-layers entry is preselected at index 0, so pressing OK straight away returns it.
		/// </summary>
		public ViewEntireLayerDialog()
		{
			InitializeComponent();
			layersListBox.Items.Add(Properties.Resources.AllLayers);
			layersListBox.SelectedIndex = 0;
		}

		public ViewEntireLayerDialog(List<string> layersList)
			: this()
		{
			layersListBox.Items.AddRange(layersList.ToArray());
		}

		public string SelectedLayer
		{
			get
			{
				// Returns an empty string when nothing is selected.
				if (layersListBox.SelectedItem != null)
				{
					return layersListBox.SelectedItem.ToString();
				}
				return String.Empty;
			}
			set
			{
				layersListBox.SelectedItem = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewEntireLayerDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.layersListBox = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// layersListBox
			// 
			this.layersListBox.FormattingEnabled = true;
			resources.ApplyResources(this.layersListBox, "layersListBox");
			this.layersListBox.Name = "layersListBox";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// ViewEntireLayerDialog
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.layersListBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewEntireLayerDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
