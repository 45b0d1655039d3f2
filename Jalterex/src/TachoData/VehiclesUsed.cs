using System.Collections.Generic;

namespace Jalterex.TachoData
{
    /// <summary>
    /// This is a Vehicles Used class which contains informatiuon about Vehicles Used records.
    /// It contains:
    /// 1. Vehicle Records list
    /// 2. Pointer to newest record - Information about the position (vehicle record no; i.e. in the array of vehicle
    ///    records below) of the newest record.
    /// </summary>
    public class VehiclesUsed : IBlock
    {
        private IList<VehicleRecord> vehicleRecords;

        /// <summary>
        /// Fixed block title, read-only through TitleName.
        /// </summary>
        private string titleName = "5.5.0-Vehicles Used";

        /// <summary>
        /// Value represents which VehicleRecords array point is newest record.
        /// </summary>
        private int vehiclePointerNewestRecord = -1;

        /// <summary>
        /// Create empty not refilled VehiclesUsed class.
        /// </summary>
        public VehiclesUsed()
        {
            // The list starts empty rather than null, so callers can add records at once.
            this.vehicleRecords = new List<VehicleRecord>();
        }

        #region Properties

        /// <summary>
        /// Vehicle records list
        /// </summary>
        public IList<VehicleRecord> VehicleRecords
        {
            get { return this.vehicleRecords; }
            // The setter accepts any list, including null, and does not adjust
            // VehiclePointerNewestRecord to match.
            set { this.vehicleRecords = value; }
        }

        /// <summary>
        /// Block title name.
        /// </summary>
        public string TitleName
        {
            get { return this.titleName; }
        }

        /// <summary>
        /// Position (vehicle record no; i.e. in the array of vehicle records below) of the
        /// newest record.
        /// </summary>
        public int VehiclePointerNewestRecord
        {
            get { return this.vehiclePointerNewestRecord; }
            // No range check is made, so the value may fall outside VehicleRecords.
            set { this.vehiclePointerNewestRecord = value; }
        }

        #endregion
 
 }
}
