using System.Windows.Forms;
using GH1x00Configurator.Configuration.Properties;

namespace GH1x00Configurator.Configuration.ControlsEx
{
    /// <summary>
    /// Help icon beside a control: a click shows the help string the help provider holds for
    /// that control as a popup at the cursor.
    /// </summary>
    public class HelpIcon : PictureBox
    {
        private Control _associatedControl;
        private HelpProvider _associatedHelpProvider;

        public HelpIcon()
        {
            Image = Resources.question;
            Size = new System.Drawing.Size(Image.Width, Image.Height);
            Cursor = Cursors.Hand;
        }

        public Control AssociatedControl
        {
            get { return _associatedControl; }
            set { _associatedControl = value; }
        }

        public HelpProvider AssociatedHelpProvider
        {
            get { return _associatedHelpProvider; }
            set { _associatedHelpProvider = value; }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (_associatedControl != null && _associatedHelpProvider != null)
            {
                string helpString = _associatedHelpProvider.GetHelpString(_associatedControl);
                if (!string.IsNullOrEmpty(helpString))
                    Help.ShowPopup(this, helpString, MousePosition);
            }
        }
    }
}
