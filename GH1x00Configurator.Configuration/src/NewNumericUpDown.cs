using System;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
  /// <summary>
  /// Numeric Up Down control that raises ValueChanged while the user edits its text
  /// </summary>
  internal class NewNumericUpDown : NumericUpDown
  {
    public NewNumericUpDown()
      : base()
    {
      // Controls[1] is taken as the edit box inside NumericUpDown; ValueChanged fires only for
      // typed changes, before the value is checked.
      this.Controls[1].TextChanged += (sender, e) => { if (this.UserEdit) { OnValueChanged(new EventArgs());} };
    }
  }
}
