/*
 * Inherits everything from InCallKeyFunctionsTableMaker except the item list, so its four codes
 * share the table name, columns, resource prefix and always-true NeedsData.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class IncomingCallKeyFunctionsTableMaker : InCallKeyFunctionsTableMaker
    {
        protected override IEnumerable<int> Items
        {
            get
            {
                return new[] 
                {
                    0,
                    66, 
                    64, 
                    59
                };
            }
        }
    }
}
