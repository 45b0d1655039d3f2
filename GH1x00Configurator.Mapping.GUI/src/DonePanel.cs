/*
 * A Windows Forms user control that shows a Done button, an "enable operation" checkbox and an
 * instructions label in one table row. Clicking the button or calling Done raises DoneEvent.
 * Toggling the checkbox, whether by the user or through the EnableOperation setter, raises
 * EnableOperationChanged with the new state. The checkbox starts checked, so EnableOperation reads
 * true until something changes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GH1x00Configurator.Mapping.GUI {
	/// <summary>
	/// Summary description for DonePanel.
	/// </summary>
	public class DonePanel : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Button doneButton;
		private System.Windows.Forms.Label instructionsLabel;
		private System.Windows.Forms.CheckBox enableOperationCheckBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These delegates back the public EnableOperationChanged and DoneEvent accessors and are
		/// null while nobody is subscribed.
		/// </summary>
		private event EnabledChangedHandler enableOperationChanged;
		private event EventHandler done;

		public DonePanel() {
			InitializeComponent();
		}

		/// <summary>
		/// Sets the label after InitializeComponent has run, so it replaces any text applied from
		/// resources.
		/// </summary>
		public DonePanel( string instructions ) :
			this() {
			instructionsLabel.Text = instructions;
		}

		/// <summary>
		/// Finish configuration 
		/// </summary>
		public void Done() {
			// call delegates 
			OnDone();
		}

		public string Instructions {
			get { return instructionsLabel.Text; }
			set { instructionsLabel.Text = value; }
		}

		public bool EnableOperation {
			get { return enableOperationCheckBox.Checked; }
			set {
				// Assigning the value the checkbox already holds does nothing and notifies no one.
				if( enableOperationCheckBox.Checked != value ) {
					enableOperationCheckBox.Checked = value;
					OnEnableOperationChanged( value );
				}
			}
		}

		/// <summary>
		/// Use this event to determine if "Enable Operation" is 
		/// chosen in this control panel
		/// </summary>
		public event EnabledChangedHandler EnableOperationChanged {
			add { enableOperationChanged += value; }
			remove { enableOperationChanged -= value; }
		}

		/// <summary>
		/// Event fired when done button is clicked
		/// </summary>
		public event EventHandler DoneEvent {
			add { done += value; }
			remove { done -= value; }
		}

		public bool DoneButtonVisible {
			get { return doneButton.Visible; }
			set { doneButton.Visible = value; }
		}

		/// <summary>
		/// Invokes all EnableOperationChanged delegates
		/// </summary>
		/// <param name="enable"></param>
		protected void OnEnableOperationChanged( bool enable ) {
			// The null check avoids invoking an empty delegate, which would throw a
			// NullReferenceException.
			if( enableOperationChanged != null ) {
				enableOperationChanged( this, new EnabledChangedEventArgs( enable ) );
			}
		}

		/// <summary>
		/// Invokes all DoneEvent delegates
		/// </summary>
		protected void OnDone() {
			if( done != null ) {
				done( this, new EventArgs() );
			}
		}

		private void doneButton_Click( object sender, System.EventArgs e ) {
			Done();
		}

		/// <summary>
		/// Runs for user clicks and for code that sets Checked, passing the state after the change.
		/// </summary>
		private void enableOperationCheckBox_CheckedChanged( object sender, System.EventArgs e ) {
			OnEnableOperationChanged( enableOperationCheckBox.Checked );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the child controls and applies their text and layout from this class's resources.
		/// It places the button, checkbox and label in columns 0, 1 and 2 of the table.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DonePanel ) );
			this.doneButton = new System.Windows.Forms.Button();
			this.instructionsLabel = new System.Windows.Forms.Label();
			this.enableOperationCheckBox = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// doneButton
			// 
			resources.ApplyResources( this.doneButton, "doneButton" );
			this.doneButton.Name = "doneButton";
			this.doneButton.UseVisualStyleBackColor = true;
			this.doneButton.Click += new System.EventHandler( this.doneButton_Click );
			// 
			// instructionsLabel
			// 
			resources.ApplyResources( this.instructionsLabel, "instructionsLabel" );
			this.instructionsLabel.Name = "instructionsLabel";
			// 
			// enableOperationCheckBox
			// 
			resources.ApplyResources( this.enableOperationCheckBox, "enableOperationCheckBox" );
			this.enableOperationCheckBox.Checked = true;
			this.enableOperationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.enableOperationCheckBox.Name = "enableOperationCheckBox";
			this.enableOperationCheckBox.UseVisualStyleBackColor = true;
			this.enableOperationCheckBox.CheckedChanged += new System.EventHandler( this.enableOperationCheckBox_CheckedChanged );
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
			this.tableLayoutPanel1.Controls.Add( this.doneButton, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.instructionsLabel, 2, 0 );
			this.tableLayoutPanel1.Controls.Add( this.enableOperationCheckBox, 1, 0 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// DonePanel
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Name = "DonePanel";
			this.tableLayoutPanel1.ResumeLayout( false );
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
