using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.ControlsEx
{
	/// <summary>
	/// Class for working with HtmlHelp.
	/// </summary>
	internal static class HtmlHelp
	{
		private static HHCTRLLib.HHCtrlClass instance;

		/// <summary>
		/// HtmlHelp instance.
		/// </summary>
		public static HHCTRLLib.HHCtrlClass Instance
		{
			// The control object is created on first access and reused for every later call.
			get
			{
				if (instance == null)
					instance = new HHCTRLLib.HHCtrlClass();
				return instance;
			}
		}

	}
}
