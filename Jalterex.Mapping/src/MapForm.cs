/*
 * Dockable document window that hosts one map. The map's control fills the form, the map's icon
 * replaces the form icon when present, and the tab text comes from the resources. Showing the form
 * calls the map's Shown method. The persist string is the map ID, so a saved docking layout can be
 * matched back to its map. Closing the window hides it rather than disposing it.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Jalterex.Mapping
{
	/// <summary>
	/// Summary description for MapForm.
	/// </summary>
	public sealed class MapForm : DockContent
	{
		private readonly IInterMap _map;
        private System.ComponentModel.IContainer components;

		public MapForm(IInterMap iMap)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_map = iMap;
			this.Text = iMap.Name;

			Control c = iMap.MapControl;
			if (c != null)
			{
			    c.Dock = DockStyle.Fill;
			    c.Enabled = true;
			    c.Location = new System.Drawing.Point(0, 0);
			    this.Controls.Add(c);
			}

		    if (iMap.MapIcon != null)
		    {
				this.Icon = iMap.MapIcon;
		    }
            TabText = GetMapTabText(iMap.Name);
		}

        private string GetMapTabText(string mapName)
        {
            // A map named "Street Map" looks up "Street_Map_TabText". ResourceManager returns null
            // when no such entry exists.
            return Properties.Resources.ResourceManager.GetString(string.Format("{0}_TabText", mapName).Replace(" ", "_"));
        }

        protected override void OnLoad(EventArgs e)
        {
			// The caption is reset to the map name on load, after the designer resources have been
			// applied.
			this.Text = IMap.Name;
            base.OnLoad(e);
        }

	    public IInterMap IMap
		{
			get { return _map; }
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			IMap.Shown();
		}

	    protected override string GetPersistString()
	    {
	        return this.IMap.ID;
	    }

	    /// <summary>
	    /// Disposes the object.
	    /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapForm));
            this.SuspendLayout();
            // 
            // MapForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MapForm";
            this.HideOnClose = true;
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.ShowIcon = true;
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
