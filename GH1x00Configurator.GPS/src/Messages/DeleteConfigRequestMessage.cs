/*
 * Builds the command that deletes one numbered configuration profile, with the number written as
 * at least three digits.
 */
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class DeleteConfigRequestMessage : IRequestMessage
    {
        string str;
        public DeleteConfigRequestMessage(int num)
        {
            str = num.ToString();
            // Pads on the left, so 7 becomes "007" and the request is "#del:cfg.007\r". Numbers
            // with three or more digits stay unchanged.
            while (str.Length < 3)
            {
                str=str.Insert(0,"0");
            }
        }

        #region IRequestMessage Members
        public string Request
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}del:cfg.{1}{2}", "#", str, "\r"); }
        }
        #endregion

        
    }
}
