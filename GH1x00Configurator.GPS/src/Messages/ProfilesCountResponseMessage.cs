/*
 * Carries the list of configuration profile numbers parsed from a device response, exposed through
 * the get-only ConfigList.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    public class ProfilesCountResponseMessage : IResponseMessage
    {
        private List<int> _configList;

        public ProfilesCountResponseMessage(List<int> configList)
        {
            // The list is stored by reference, not copied, so later changes made through the
            // caller's list show up in ConfigList.
            _configList = configList;
        }

        #region IResponseMessage Members

        public List<int> ConfigList
        {
            get { return _configList; }
        }
        #endregion
    }
}
