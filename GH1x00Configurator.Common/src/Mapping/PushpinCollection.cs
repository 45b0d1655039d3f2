using System.Collections.Generic;
using Jalterex.Mapping;

namespace GH1x00Configurator.Common.Mapping
{
    /// <summary>
    /// Pushpins in the order they are added.
    /// </summary>
    public class PushpinCollection : List<Pushpin>
    {
        public PushpinCollection()
        {
        }

        public PushpinCollection(int capacity)
            : base(capacity)
        {
        }
    }
}
