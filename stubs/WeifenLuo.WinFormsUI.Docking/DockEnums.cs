// Stand-in for DockPanelSuite 2.x: the enum members the code names.
using System;

namespace WeifenLuo.WinFormsUI.Docking
{
    public enum DockState
    {
        Document = 6
    }

    [Flags]
    public enum DockAreas
    {
        Document = 32
    }

    public enum DocumentStyle
    {
        DockingSdi = 2
    }
}
