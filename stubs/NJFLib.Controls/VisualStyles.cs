// Stand-in for NJFLib.Controls (CollapsibleSplitter): only the members the code calls.
namespace NJFLib.Controls
{
    /// <summary>
    /// Look of the splitter's collapse handle.
    /// </summary>
    public enum VisualStyles
    {
        /// <summary>A raised strip of dots with an arrow at each end.</summary>
        Mozilla
    }
}
