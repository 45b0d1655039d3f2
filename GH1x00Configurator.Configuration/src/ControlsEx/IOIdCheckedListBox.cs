using System.Text;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.ControlsEx
{
    /// <summary>
    /// The I/O ids of a DATA record as check boxes; IOValues is the space-separated list of the
    /// checked ids.
    /// </summary>
    public class IOIdCheckedListBox : CheckedListBox
    {
        public string IOValues
        {
            get
            {
                StringBuilder values = new StringBuilder();
                foreach (object item in CheckedItems)
                {
                    // Each id is followed by a space, e.g. "1 5 ". With none checked the result is
                    // empty.
                    values.Append(item).Append(' ');
                }
                return values.ToString();
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // Everything is unchecked first, so ids missing from the value end up
                    // unchecked.
                    SetItemChecked(i, false);
                }
                // Spaces and commas both separate ids. An unlisted id is added, so Items only
                // grows.
                foreach (string id in (value ?? string.Empty).Split(new[] { ' ', ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    int index = Items.IndexOf(id);
                    if (index < 0)
                        index = Items.Add(id);
                    SetItemChecked(index, true);
                }
            }
        }
    }
}
