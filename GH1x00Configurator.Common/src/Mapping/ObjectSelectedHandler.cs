/*
 * Handler signature receiving the sender and an ObjectSelectedEventArgs for a selection.
 */
namespace GH1x00Configurator.Common.Mapping
{
    public delegate void ObjectSelectedHandler(object sender, ObjectSelectedEventArgs e);
}
