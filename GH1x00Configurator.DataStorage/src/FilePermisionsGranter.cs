using System;

namespace GH1x00Configurator.DataStorage
{
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;

    public static class FilePermisionsGranter
    {
        public static void GrantPermisions(string FilePath)
        {
            // The Everyone SID is translated to its account name so the rule uses the localized
            // group name instead of a hard-coded one.
            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount account = sid.Translate(typeof(NTAccount)) as NTAccount;
            string uri = account.ToString();
            // Only UnauthorizedAccessException is swallowed, which leaves the ACL unchanged; other
            // exceptions still reach the caller.
            try
            {
                //Get the current access settings of the file.
                FileSecurity DirSecurity = File.GetAccessControl(FilePath);
                //Add the FileSystemAccessRule to the security settings. 
                DirSecurity.AddAccessRule(new FileSystemAccessRule(uri, FileSystemRights.FullControl, AccessControlType.Allow));

                //Set the new access settings.
                File.SetAccessControl(FilePath, DirSecurity);


            }
            catch (UnauthorizedAccessException)
            {
            }
        }

    }
}
