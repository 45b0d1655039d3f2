/*
 * Supplies overrides that list every SmsRqstFunction value for a table named smsRqstFunctions,
 * with one extra string column Data and the resource prefix SmsRqst.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class SmsRqstFunctionTableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "smsRqstFunctions"; }
        }

        protected override IEnumerable<int> Items
        {
            // The as cast yields null if SmsRqstFunction's underlying type is not int.
            get { return System.Enum.GetValues(typeof(SmsRqstFunction)) as int[]; }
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
            get { return "SmsRqst"; }
        }
    }
}
