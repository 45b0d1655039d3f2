// Stand-in for Silver.UI (ToolBox navigation control): only the members the code calls.
using System;

namespace Silver.UI
{
    public delegate void TabSelectionChangedHandler(ToolBoxTab sender, EventArgs e);

    public delegate void ItemSelectionChangedHandler(ToolBoxItem sender, EventArgs e);
}
