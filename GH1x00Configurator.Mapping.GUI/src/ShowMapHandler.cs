/*
 * Signature for handlers that receive a map ID and date range in ShowMapEventArgs.
 */
namespace GH1x00Configurator.Mapping.GUI
{
	public delegate void ShowMapHandler( object sender, ShowMapEventArgs e ); 
}
