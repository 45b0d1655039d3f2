namespace Jalterex.TachoData
{
    /// <summary>
    /// One record of the Vehicles Used block.
    /// </summary>
    public class VehicleRecord
    {
    }
}
