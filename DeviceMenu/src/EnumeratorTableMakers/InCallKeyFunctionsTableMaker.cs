/*
 * Lists a fixed set of codes for a table named CallFunctions, adds a boolean NeedData column and a
 * string Data column, uses the resource prefix KeyFunc2, and marks every item as needing data.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class InCallKeyFunctionsTableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "CallFunctions"; }
        }

        protected override IEnumerable<int> Items
        {
            get
            {
                // The codes are hard-coded rather than read from an enum, so only these seven are
                // returned, with 0 first. IncomingCallKeyFunctionsTableMaker replaces this list.
                return new[] 
                {
                    0,
                    64, 
                    60, 
                    61,
                    62, 
                    63, 
                    69
                }; 
            }
        }

        protected override IEnumerable<KeyValuePair<string, System.Type>> ColumnsToAdd
        {
            get 
            { 
                return new[]{ 
                    new KeyValuePair<string,System.Type>("NeedData", typeof(bool)),
                    new KeyValuePair<string,System.Type>("Data", typeof(string)) }; 
            }
        }

        protected override string ResourcePrefix
        {
            get { return "KeyFunc2"; }
        }

        /// <summary>
        /// Returns true for any item regardless of its value, and the subclass inherits this
        /// behavior.
        /// </summary>
        protected override bool NeedsData(int item)
        {
            return true;
        }
    }
}
