using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.ControlsEx
{
    /// <summary>
    /// The eight bits of the GPS submask byte, one check box each (bit 0 first).
    /// </summary>
    public class GPSsubmaskCheckedListBox : CheckedListBox
    {
        public GPSsubmaskCheckedListBox()
        {
            // Item index equals bit number. SubmaskValue relies on exactly these eight items in
            // this order.
            for (int bit = 0; bit < 8; bit++)
            {
                Items.Add("Bit " + bit);
            }
        }

        public byte SubmaskValue
        {
            get
            {
                int value = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    if (GetItemChecked(bit))
                        value |= 1 << bit;
                }
                // With bits 0 and 3 checked, the value is 9.
                return (byte)value;
            }
            set
            {
                for (int bit = 0; bit < 8; bit++)
                {
                    SetItemChecked(bit, (value & (1 << bit)) != 0);
                }
            }
        }
    }
}
