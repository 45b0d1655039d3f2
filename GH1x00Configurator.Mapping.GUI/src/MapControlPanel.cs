/*
 * A WinForms panel where the user picks a date and time range and asks for a map to be shown, and
 * where the user toggles geofence zones. The Show button raises ShowMap with MapID and the
 * combined start and end times. The checkbox and the shared MapConfig.Default.ShowGeoFenceZones
 * setting are kept in step in both directions. The constructor subscribes to MapConfig.Default,
 * and Dispose unsubscribes.
 */
namespace GH1x00Configurator.Mapping.GUI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;
	using GH1x00Configurator.Common.Mapping;

	/// <summary>
	/// GUI for the MapForm
	/// </summary>
	public class MapControlPanel : UserControl
	{
		// the event
		private event ShowMapHandler			showMap;
		private event EnabledChangedHandler		showGeoFencesChanged;
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateFromDateTimePicker;
		private System.Windows.Forms.DateTimePicker dateToDateTimePicker;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button showButton;
		private System.Windows.Forms.DateTimePicker timeFromDateTimePicker;
		private System.Windows.Forms.DateTimePicker timeToDateTimePicker;
		/// <summary>
		///  Required designer variable.
		///  </summary>
		private System.ComponentModel.IContainer components = null;
		private Ascend.Windows.Forms.GradientPanel gradientPanel1;
		private System.Windows.Forms.CheckBox showGeoFencesCheckBox;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// CTOR
		/// </summary>
		public MapControlPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// The defaults cover a whole day. Only TimeOfDay is read later, so the date that Parse
			// supplies does not matter.
			timeFromDateTimePicker.Value		= DateTime.Parse("00:00:00", CultureInfo.InvariantCulture);
			timeToDateTimePicker.Value			= DateTime.Parse("23:59:59", CultureInfo.InvariantCulture);

			// Checked is set before the handler is attached, so loading the saved value neither
			// writes it back nor raises ShowGeoFencesChanged.
			showGeoFencesCheckBox.Checked		= MapConfig.Default.ShowGeoFenceZones;
			showGeoFencesCheckBox.CheckedChanged+=new EventHandler(showGeoFencesCheckBox_CheckedChanged);

			// This subscribes to a shared object that can outlive the panel, so Dispose must
			// remove the handler.
			MapConfig.Default.PropertyChanged	+= new PropertyChangedEventHandler(MapConfig_PropertyChanged);
		}

		/// <summary>
		/// Unique ID for map form
		/// </summary>
		public string MapID {set{mapID=value;} get{return mapID;}}
		/// <summary>
		/// This value is passed unchanged into ShowMapEventArgs and is null if never set.
		/// </summary>
		private string mapID;

		/// <summary>
		/// fired when map button is clicked
		/// </summary>
		public event ShowMapHandler ShowMap
		{
			add		{ showMap += value; }
			remove	{ showMap -= value; }
		}

		public event EnabledChangedHandler ShowGeoFencesChanged
		{
			add		{ showGeoFencesChanged += value; }
			remove	{ showGeoFencesChanged -= value; }
		}

		/// <summary>
		/// Show Button Enabled
		/// </summary>
		public bool ShowButtonEnabled {get{return showButton.Enabled;} set{showButton.Enabled=value;}}

		/// <summary>
		/// Fire event
		/// </summary>
		protected void OnShowMap()
		{
			// With no subscribers, a click does nothing.
			if(showMap != null)
			{
				// Each bound takes the date from one picker and the time from another. For
				// example, day D with 23:59:59 gives D at 23:59:59. Nothing checks that the start
				// is before the end.
				showMap(this, new ShowMapEventArgs(mapID, 
					dateFromDateTimePicker.Value.Date + timeFromDateTimePicker.Value.TimeOfDay,
					dateToDateTimePicker.Value.Date + timeToDateTimePicker.Value.TimeOfDay));
			}
		}


		/// <summary>
		/// Fire event
		/// </summary>
		protected void OnShowGeoFencesChanged(bool enabled)
		{
			if(showGeoFencesChanged != null)
			{
				showGeoFencesChanged(this, new EnabledChangedEventArgs(enabled));
			}
		}
		
		/// <summary>
		/// Show button was clicked
		/// </summary>
		private void showButton_Click(object sender, System.EventArgs e)
		{
			OnShowMap();
		}

		private void showGeoFencesCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The config is written first, then listeners are told.
			MapConfig.Default.ShowGeoFenceZones = showGeoFencesCheckBox.Checked;
			OnShowGeoFencesChanged(showGeoFencesCheckBox.Checked);
		}

		private void MapConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == "ShowGeoFenceZones")
			{
				// If Checked were set when it already matches, CheckedChanged would fire and write
				// the config again. Skipping equal values stops that loop.
				if(MapConfig.Default.ShowGeoFenceZones != showGeoFencesCheckBox.Checked)
				{
					showGeoFencesCheckBox.Checked = MapConfig.Default.ShowGeoFenceZones;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in the constructor.
				MapConfig.Default.PropertyChanged	-= new PropertyChangedEventHandler(MapConfig_PropertyChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapControlPanel));
			this.label1 = new System.Windows.Forms.Label();
			this.dateFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.dateToDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.showButton = new System.Windows.Forms.Button();
			this.timeFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.timeToDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.gradientPanel1 = new Ascend.Windows.Forms.GradientPanel();
			this.showGeoFencesCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// dateFromDateTimePicker
			// 
			this.dateFromDateTimePicker.AccessibleDescription = null;
			this.dateFromDateTimePicker.AccessibleName = null;
			resources.ApplyResources(this.dateFromDateTimePicker, "dateFromDateTimePicker");
			this.dateFromDateTimePicker.BackgroundImage = null;
			this.dateFromDateTimePicker.CalendarFont = null;
			this.dateFromDateTimePicker.CustomFormat = null;
			this.dateFromDateTimePicker.Font = null;
			this.dateFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateFromDateTimePicker.Name = "dateFromDateTimePicker";
			// 
			// dateToDateTimePicker
			// 
			this.dateToDateTimePicker.AccessibleDescription = null;
			this.dateToDateTimePicker.AccessibleName = null;
			resources.ApplyResources(this.dateToDateTimePicker, "dateToDateTimePicker");
			this.dateToDateTimePicker.BackgroundImage = null;
			this.dateToDateTimePicker.CalendarFont = null;
			this.dateToDateTimePicker.CustomFormat = null;
			this.dateToDateTimePicker.Font = null;
			this.dateToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateToDateTimePicker.Name = "dateToDateTimePicker";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// showButton
			// 
			this.showButton.AccessibleDescription = null;
			this.showButton.AccessibleName = null;
			resources.ApplyResources(this.showButton, "showButton");
			this.showButton.BackgroundImage = null;
			this.showButton.Font = null;
			this.showButton.Name = "showButton";
			this.showButton.UseVisualStyleBackColor = true;
			this.showButton.Click += new System.EventHandler(this.showButton_Click);
			// 
			// timeFromDateTimePicker
			// 
			this.timeFromDateTimePicker.AccessibleDescription = null;
			this.timeFromDateTimePicker.AccessibleName = null;
			resources.ApplyResources(this.timeFromDateTimePicker, "timeFromDateTimePicker");
			this.timeFromDateTimePicker.BackgroundImage = null;
			this.timeFromDateTimePicker.CalendarFont = null;
			this.timeFromDateTimePicker.CustomFormat = null;
			this.timeFromDateTimePicker.Font = null;
			this.timeFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timeFromDateTimePicker.Name = "timeFromDateTimePicker";
			this.timeFromDateTimePicker.ShowUpDown = true;
			// 
			// timeToDateTimePicker
			// 
			this.timeToDateTimePicker.AccessibleDescription = null;
			this.timeToDateTimePicker.AccessibleName = null;
			resources.ApplyResources(this.timeToDateTimePicker, "timeToDateTimePicker");
			this.timeToDateTimePicker.BackgroundImage = null;
			this.timeToDateTimePicker.CalendarFont = null;
			this.timeToDateTimePicker.CustomFormat = null;
			this.timeToDateTimePicker.Font = null;
			this.timeToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timeToDateTimePicker.Name = "timeToDateTimePicker";
			this.timeToDateTimePicker.ShowUpDown = true;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.AccessibleDescription = null;
			this.gradientPanel1.AccessibleName = null;
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.AntiAlias = true;
			this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.gradientPanel1.BackgroundImage = null;
			this.gradientPanel1.Font = null;
			this.gradientPanel1.GradientHighColor = System.Drawing.SystemColors.Control;
			this.gradientPanel1.GradientLowColor = System.Drawing.SystemColors.ControlLightLight;
			this.gradientPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// showGeoFencesCheckBox
			// 
			this.showGeoFencesCheckBox.AccessibleDescription = null;
			this.showGeoFencesCheckBox.AccessibleName = null;
			resources.ApplyResources(this.showGeoFencesCheckBox, "showGeoFencesCheckBox");
			this.showGeoFencesCheckBox.BackgroundImage = null;
			this.showGeoFencesCheckBox.Font = null;
			this.showGeoFencesCheckBox.Name = "showGeoFencesCheckBox";
			this.showGeoFencesCheckBox.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.showButton);
			this.panel1.Controls.Add(this.showGeoFencesCheckBox);
			this.panel1.Controls.Add(this.dateToDateTimePicker);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.timeToDateTimePicker);
			this.panel1.Controls.Add(this.timeFromDateTimePicker);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.dateFromDateTimePicker);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// MapControlPanel
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.gradientPanel1);
			this.Font = null;
			this.MinimumSize = new System.Drawing.Size(100, 0);
			this.Name = "MapControlPanel";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
