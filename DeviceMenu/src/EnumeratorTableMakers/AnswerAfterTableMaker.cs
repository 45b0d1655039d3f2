/*
 * Supplies the table-maker overrides for AnswerItems values: a table named CallFunctions, one
 * extra string column Data, and the resource prefix Rings.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class AnswerAfterTableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "CallFunctions"; }
        }

        protected override IEnumerable<int> Items
        {
            // The as cast to int[] works only when AnswerItems has int as its underlying type;
            // otherwise it yields null.
            get { return System.Enum.GetValues(typeof(AnswerItems)) as int[]; }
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
            get { return "Rings"; }
        }
    }
}
