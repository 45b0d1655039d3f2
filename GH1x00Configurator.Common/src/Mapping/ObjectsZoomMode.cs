/*
 * Three zoom modes: none, all objects, or only the selected object.
 */
namespace GH1x00Configurator.Common.Mapping
{
    public enum ObjectsZoomMode
    {
        None,
        AllObjects,
        SelectedObject
    }
}
