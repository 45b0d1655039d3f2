using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Mono's up-down box leaves the first edit after a value set in code unparsed, so a single
    /// typed digit never reached the box's value: the configuration screens, the wizard and the
    /// track log filter take the number shown before they read a value.
    /// </summary>
    public static class TypedNumbers
    {
        /// <summary>
        /// Takes the number shown in each up-down box under the control (the control included).
        /// </summary>
        public static void Take(Control control)
        {
            NumericUpDown box = control as NumericUpDown;
            decimal typed;
            if (box != null && decimal.TryParse(box.Text, out typed) && typed >= box.Minimum && typed <= box.Maximum)
                box.Value = typed;
            foreach (Control child in control.Controls)
                Take(child);
        }
    }
}
