using System.Windows.Forms;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Asks which of the two MapInfo maps (MapX or MapXtreme) to load when both are installed.
    /// </summary>
    public class ChooseMapInfoMap : Form
    {
        private readonly RadioButton _mapXRadioButton;
        private readonly RadioButton _mapXtremeRadioButton;

        public ChooseMapInfoMap()
        {
            Text = Properties.Resources.ChooseMapInfoMap;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 110);

            _mapXRadioButton = new RadioButton { Text = "MapX", Checked = true, Left = 12, Top = 12, Width = 230 };
            _mapXtremeRadioButton = new RadioButton { Text = "MapXtreme", Left = 12, Top = 38, Width = 230 };
            Button okButton = new Button { Text = Properties.Resources.OK, DialogResult = DialogResult.OK, Left = 90, Top = 72 };
            Button cancelButton = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel, Left = 172, Top = 72 };
            Controls.AddRange(new Control[] { _mapXRadioButton, _mapXtremeRadioButton, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool MapXSelected
        {
            get { return _mapXRadioButton.Checked; }
        }

        public bool MapXtremeSelected
        {
            get { return _mapXtremeRadioButton.Checked; }
        }
    }
}
