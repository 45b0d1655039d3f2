// Stand-in for the HTML Help ActiveX control's interop class (hhctrl.ocx has no Linux build); only what the code calls.
namespace HHCTRLLib
{
    /// <summary>
    /// The HTML Help control object; the code only creates it.
    /// </summary>
    public class HHCtrlClass
    {
    }
}
