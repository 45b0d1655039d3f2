/*
 * Loads contact and AGPS tables from the storage objects returned by StorageAccess and exposes
 * them as WinForms binding sources. Each constructor gets its storage object and then calls
 * RefreshList. RefreshList reads a new table, lets ApplyConstraints set a primary key and fill a
 * computed display column, and then binds the table.
 */
using System.Data;
using System.Windows.Forms;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.Common
{
    public class ContactsBindingSource : BindingSource
    {
        protected DataTable _DataTable;
        protected IContactsStorage _ContactsStorage;

        public ContactsBindingSource()
        {
            _ContactsStorage = StorageAccess.GetContactsStorage();
            RefreshList();
        }

        /// <summary>
        /// Reads a new table on each call and swaps it in as the bound source, so the old table is
        /// dropped rather than merged. Clearing DataMember makes the binding target the table
        /// itself.
        /// </summary>
        public void RefreshList()
        {
            DataTable data = _ContactsStorage.ReadContactList();

            ApplyConstraints(ref data);

            _DataTable = data;
            DataMember = string.Empty;
            DataSource = _DataTable;
        }

        /// <summary>
        /// The ContactId key lets rows be found by key. The added NamePhone column is filled per
        /// row, so Phone "555", Name "Ann" and LastName "Lee" give "555 Ann, Lee".
        /// </summary>
        protected virtual void ApplyConstraints(ref DataTable data)
        {
            data.PrimaryKey = new DataColumn[] { data.Columns["ContactId"] };
            data.Columns.Add("NamePhone");

            foreach (
                DataRow row in
                    data.Rows
            )
            {
                row["NamePhone"] =
                    string.Format("{0} {1}, {2}",
                                  row["Phone"], // 0
                                  row["Name"], // 1
                                  row["LastName"] // 2
                        );
            }
        }
    }

    public class AGPSBindingSource : BindingSource
    {
        protected DataTable _DataTable;
        protected IAGPSStorage _AGPSStorage;

        public AGPSBindingSource()
        {
            _AGPSStorage = StorageAccess.GetAGPSStorage();
            RefreshList();
        }

        public void RefreshList()
        {
            DataTable data = _AGPSStorage.ReadAGPSUpdatetList(); 

            ApplyConstraints(ref data);

            _DataTable = data;
            DataMember = string.Empty;
            DataSource = _DataTable;
        }

        /// <summary>
        /// Keys rows on AGPSId and fills the AGPSUpdate column with IMEI, then a space, then
        /// LastUpdate. For example, IMEI "123" gives "123 " followed by that row's LastUpdate text.
        /// </summary>
        protected virtual void ApplyConstraints(ref DataTable data)
        {
            data.PrimaryKey = new DataColumn[] { data.Columns["AGPSId"] };
            data.Columns.Add("AGPSUpdate");

            foreach (
                DataRow row in
                    data.Rows
            )
            {
                row["AGPSUpdate"] =
                    string.Format("{0} {1}",
                                  row["IMEI"], // 0
                                  row["LastUpdate"] // 1
                        );
            }
        }
    }
}
