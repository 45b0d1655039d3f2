/*
 * Builds DataTables for drop-down lists from lists of integer items. MakeTable in the base class
 * adds Id and Name columns, then the subclass's extra columns, and makes Id the primary key. It
 * then adds one row per item, taking Name from the resource "Prefix_item" and setting NeedData
 * only if that column exists. KeyFunctions2TableMaker supplies the columns, the prefix and data
 * needs, and KeyFunctions2HookUpDownHandsFreeTableMaker reuses them all with another item list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Jalterex.Windows.Forms;

namespace Device.EnumeratorTableMakers
{
    /// <summary>
    /// Builds a drop-down table as 007's Util does: Id and Name (the resource "Prefix_Id"), then
    /// ColumnsToAdd, with NeedData taken from NeedsData where that column is added.
    /// </summary>
    abstract class EnumeratorTableMaker
    {
        protected abstract string TableName { get; }

        /// <summary>
        /// One row per item, in this order; a repeated value breaks the Id primary key, so Rows.Add
        /// throws.
        /// </summary>
        protected abstract IEnumerable<int> Items { get; }

        /// <summary>
        /// A key of "Id" or "Name" here would clash with the fixed columns and make Columns.Add
        /// throw.
        /// </summary>
        protected abstract IEnumerable<KeyValuePair<string, Type>> ColumnsToAdd { get; }

        protected abstract string ResourcePrefix { get; }

        /// <summary>
        /// Only read when ColumnsToAdd includes a NeedData column.
        /// </summary>
        protected virtual bool NeedsData(int item)
        {
            return false;
        }

        public DataTable MakeTable()
        {
            DataTable table = new DataTable(TableName) { Locale = CultureInfo.InvariantCulture };
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            foreach (KeyValuePair<string, Type> column in ColumnsToAdd)
            {
                table.Columns.Add(column.Key, column.Value);
            }
            table.PrimaryKey = new[] { table.Columns["Id"] };

            foreach (int item in Items)
            {
                DataRow row = table.NewRow();
                row["Id"] = item;
                // For example, prefix "KeyFunc2" and item 64 give the key "KeyFunc2_64".
                row["Name"] = Properties.Resources.ResourceManager.GetString(string.Format(CultureInfo.InvariantCulture, "{0}_{1}", ResourcePrefix, item));
                if (table.Columns.Contains("NeedData"))
                {
                    row["NeedData"] = NeedsData(item);
                }
                table.Rows.Add(row);
            }
            // Marks all added rows Unchanged, so the returned table has no pending changes.
            table.AcceptChanges();
            return table;
        }
    }

    class KeyFunctions2TableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "CallFunctions"; }
        }

        protected override IEnumerable<int> Items
        {
            get { return new int[] { 0, 64, 60, 61, 62, 63 }; }
        }

        protected override IEnumerable<KeyValuePair<string, Type>> ColumnsToAdd
        {
            get
            {
                return new KeyValuePair<string, Type>[]
                    {
                        new KeyValuePair<string, Type>("NeedData", typeof(Boolean)),
                        new KeyValuePair<string, Type>("Data", typeof(String))
                    };
            }
        }

        protected override string ResourcePrefix
        {
            get { return "KeyFunc2"; }
        }

        protected override bool NeedsData(int item)
        {
            // True for every item, so each row's NeedData is true.
            return true;
        }
    }

    class KeyFunctions2HookUpDownHandsFreeTableMaker : KeyFunctions2TableMaker
    {
        /// <summary>
        /// Only the items change, so these rows still use the "KeyFunc2" prefix and the NeedData
        /// and Data columns.
        /// </summary>
        protected override IEnumerable<int> Items
        {
            get { return new int[] { 0, 66, 64 }; }
        }
    }
}
