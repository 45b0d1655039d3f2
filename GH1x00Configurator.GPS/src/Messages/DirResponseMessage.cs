/*
 * Wraps a dictionary with string keys and int values as a response; DirList returns the same
 * instance given to the constructor.
 */
using System.Collections.Generic;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    public class DirResponseMessage : IResponseMessage
    {
        Dictionary<string, int> _dirList;
        public DirResponseMessage(Dictionary<string, int> dirList)
        {
            _dirList = dirList;
        }
        public Dictionary<string, int> DirList { get { return _dirList; } }
    }
}
