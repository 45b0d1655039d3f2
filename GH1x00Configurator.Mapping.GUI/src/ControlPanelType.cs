/*
 * Names the two kinds of control panel the mapping GUI distinguishes.
 */
namespace GH1x00Configurator.Mapping.GUI
{
	public enum ControlPanelType
	{ 
		MapControlPanel, 
		DonePanel, 
	};
}
