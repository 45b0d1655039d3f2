/*
 * Supplies the table-maker overrides for ApnAuthenticationType values: a table named SendMethods
 * and the resource prefix ApnAuthType.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class ApnAuthenticationProtocolsTableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "SendMethods"; }
        }

        protected override IEnumerable<int> Items
        {
            get { return System.Enum.GetValues(typeof(ApnAuthenticationType)) as int[]; }
        }

        protected override IEnumerable<KeyValuePair<string, System.Type>> ColumnsToAdd
        {
            get
            {
                // Returns an empty array rather than null, so no extra columns are requested.
                return new KeyValuePair<string, System.Type>[] { }; 
            }
        }

        protected override string ResourcePrefix
        {
            get { return "ApnAuthType"; }
        }
    }
}
