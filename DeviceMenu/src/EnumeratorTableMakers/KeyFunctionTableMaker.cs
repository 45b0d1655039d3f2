/*
 * Supplies overrides for a KeyFunctions table: a fixed list of codes, a boolean NeedData column
 * and a string Data column, the resource prefix KeyFunc, and a per-item data check that defers to
 * Util.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace Device.EnumeratorTableMakers
{
    class KeyFunctionTableMaker : EnumeratorTableMaker
    {
        protected override string TableName
        {
            get { return "KeyFunctions"; }
        }

        protected override IEnumerable<int> Items
        {
            get
            {
                // Only these 21 codes are returned, in this order starting from 0. KeyFunction
                // members outside the list are left out.
                return new[] 
                {
                    0,
                    2, 
                    5, 
                    20,
                    30, 
                    31, 
                    32, 
                    40, 
                    45,
                    46, 
                    47, 
                    50, 
                    51, 
                    52, 
                    80, 
                    81, 
                    90,
                    91, 
                    92,
                    100,
                    120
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
            get { return "KeyFunc"; }
        }

        /// <summary>
        /// Casting an int to KeyFunction never throws, even for a code the enum does not name.
        /// </summary>
        protected override bool NeedsData(int item)
        {
            var value = (KeyFunction)item;
            // Returns the inverse of IsKeyFunctionParameterless, so a function that is
            // parameterless reports false and any other reports true.
            return !GH1x00Configurator.Configuration.Util.IsKeyFunctionParameterless(value);
        }


    }
}
