/*
 * Supplies overrides that list every CallFunction value for a table named CallFunctions, with one
 * extra string column Data and the resource prefix KeyFunc.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class CallFunctionTableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "CallFunctions"; }
        }

        protected override IEnumerable<int> Items
        {
            // Enum.GetValues orders values by unsigned magnitude, not by declaration order. The as
            // cast needs int as the enum's underlying type.
            get { return System.Enum.GetValues(typeof(CallFunction)) as int[]; }
        }

        protected override IEnumerable<KeyValuePair<string, System.Type>> ColumnsToAdd
        {
            get
            { 
                return new[]{new KeyValuePair<string,System.Type>("Data", typeof(string))}; 
            }
        }

        protected override string ResourcePrefix
        {
            get { return "KeyFunc"; }
        }
    }
}
