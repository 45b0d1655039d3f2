// Stand-in for Silver.UI (ToolBox navigation control): only the members the code calls.
namespace Silver.UI
{
    /// <summary>
    /// One entry in a tab of the ToolBox.
    /// </summary>
    public class ToolBoxItem
    {
        public ToolBoxItem()
        {
            Caption = string.Empty;
        }

        public ToolBoxItem(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
    }
}
