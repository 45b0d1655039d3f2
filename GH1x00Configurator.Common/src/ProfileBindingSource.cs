using System.Data;
using System.Windows.Forms;

using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.Common
{
    /// <summary>
    /// Class to manage profile lists via bindings
    /// </summary>
    public class ProfileBindingSource : BindingSource
    {
        #region Members

        /// <summary>
        /// Datatable with all profiles
        /// </summary>
        protected DataTable _DataTable;

        /// <summary>
        /// Storage implementation
        /// </summary>
        protected IProfileStorage _ProfileStorage;
	
        #endregion

        #region Constructor & Initialize

        /// <summary>
        /// Created profile binding.
        /// </summary>
        public ProfileBindingSource()
        {
            _ProfileStorage = StorageAccess.GetProfileStorage();
            RefreshList();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads profile list from database, applies contrains and binds it to current object
        /// </summary>
        public void RefreshList()
        {
            // Constraints are applied before the table is bound, so the NamePhone column already
            // exists when bound controls read it.
            DataTable data = _ProfileStorage.ReadProfileList();
            ApplyConstraints(ref data);

            _DataTable = data;
            // An empty DataMember makes the binding use the whole table set as DataSource.
            DataMember = string.Empty; // empty marks that binding will be applyed to DataSource, not to member
            DataSource = _DataTable;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Applies clunstrainst on database data
        /// </summary>
        /// <param name="data">Profile data without constraints</param>
        protected virtual void ApplyConstraints(ref DataTable data)
        {
            // marks ProfileId as primary key
            data.PrimaryKey = new DataColumn[] { data.Columns["ProfileId"] };
            // NamePhone is filled once per refresh and is not recomputed when Name, LastName or
            // Phone change later.
            data.Columns.Add("NamePhone");

            foreach (DataRow row in data.Rows)
            {
                // For Name "Ann", LastName "Lee" and Phone "123", this gives "Ann Lee, 123". A
                // DBNull field formats as empty, which leaves extra spaces or a bare comma.
                row["NamePhone"] = string.Format("{0} {1}, {2}", 
                    row["Name"],
                    row["LastName"], 
                    row["Phone"]);
            }
        }

        #endregion
    }
}
