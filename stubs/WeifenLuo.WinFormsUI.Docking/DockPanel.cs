// Stand-in for DockPanelSuite 2.x: a panel that hosts DockContent forms as docked child controls.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class DockPanel : Panel
    {
        /// <summary>
        /// Single document: the content shown last fills the panel on top of the others.
        /// </summary>
        public DocumentStyle DocumentStyle { get; set; }

        internal void Show(DockContent content)
        {
            if (content.Parent != this)
            {
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.None;
                content.Dock = DockStyle.Fill;
                Controls.Add(content);
            }
            content.Visible = true;
            content.BringToFront();
        }
    }
}
