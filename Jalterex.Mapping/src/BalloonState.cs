/*
 * Balloon modes a pushpin can carry; None is the default, zero value.
 */
namespace Jalterex.Mapping
{
    public enum BalloonState
    {
        None,
        Name,
        Balloon,
        AddToMyLocation,
    }
}
