// Stand-in for DockPanelSuite 2.x: a form shown docked inside a DockPanel.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class DockContent : Form
    {
        private string _tabText;

        /// <summary>
        /// Falls back to Text when no tab text is set.
        /// </summary>
        public string TabText
        {
            get { return string.IsNullOrEmpty(_tabText) ? Text : _tabText; }
            set { _tabText = value; }
        }

        public bool HideOnClose { get; set; }

        public DockState ShowHint { get; set; }

        public DockAreas DockAreas { get; set; }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            dockPanel.Show(this);
        }

        /// <summary>
        /// Key under which a saved layout stores this content.
        /// </summary>
        protected virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A content closed by the user is only hidden when HideOnClose is set.
            if (!e.Cancel && HideOnClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
