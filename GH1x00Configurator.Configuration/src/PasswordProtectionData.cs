/*
 * Holds the three password strings for a password change (old, new and confirmation), with plain
 * get/set access and no checks.
 */
namespace GH1x00Configurator.Configuration
{
    public class PasswordProtectionData
    {
        private string oldPassword;
        private string newPassword;
        private string confirmedPassword;

        /// <summary>
        /// Values are stored as given, null included; nothing here compares the new and confirmed
        /// values.
        /// </summary>
        public PasswordProtectionData(string oldPassword, string newPassword, string confirmedPassword)
        {
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
            this.confirmedPassword = confirmedPassword;
        }

        /// <summary>
        /// Starts all three as empty strings rather than null.
        /// </summary>
        public PasswordProtectionData()
            : this(string.Empty, string.Empty, string.Empty)
        {
        }

        public string OldPassword
        {
            get { return oldPassword; }
            set { oldPassword = value; }
        }

        public string NewPassword
        {
            get { return newPassword; }
            set { newPassword = value; }
        }

        public string ConfirmedPassword
        {
            get { return confirmedPassword; }
            set { confirmedPassword = value; }
        }
    }
}
