using System.Globalization;
using System.Windows.Forms;

namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// MessageBox that reads right to left when the user interface culture (or the owner
    /// control) is right-to-left.
    /// </summary>
    public static class RtlAwareMessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            MessageBoxOptions options = 0;

            if (IsRightToLeft(owner))
                options |= MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign;

            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
        }

        private static bool IsRightToLeft(IWin32Window owner)
        {
            Control control = owner as Control;

            if (control != null)
                return control.RightToLeft == RightToLeft.Yes;

            return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
        }
    }
}
