using System;
using System.Collections.Generic;
using Jalterex.Windows.Forms;

namespace Device.EnumeratorTableMakers
{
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

        /// <summary>
        /// Each row gains a NeedData flag and a Data text cell beyond the base columns.
        /// </summary>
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

        /// <summary>
        /// Every item in this table, and in the derived hook table, is flagged as needing data,
        /// whatever its value.
        /// </summary>
        protected override bool NeedsData(int item)
        {
            return true;
        }
    }

    class KeyFunctions2HookUpDownHandsFreeTableMaker : KeyFunctions2TableMaker
    {
        protected override IEnumerable<int> Items
        {
            // The hands-free hook list keeps 0 and 64 from the base list, adds 66, and drops 60 to
            // 63; every other member is inherited unchanged.
            get { return new int[] { 0, 66, 64 }; }
        }
    }
}
