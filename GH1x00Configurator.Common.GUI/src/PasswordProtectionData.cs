/*
 * Holds the old, new and confirmed password strings passed between a caller and the password
 * dialog. All three are plain read-write properties with no checks of their own.
 */
namespace GH1x00Configurator.Common.GUI
{
    public class PasswordProtectionData
    {
        public PasswordProtectionData(string oldPassword, string newPassword, string confirmedPassword)
        {
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
            this.confirmedPassword = confirmedPassword;
        }
        /// <summary>
        /// The parameterless form chains to the main constructor with empty strings, so no property
        /// starts out null.
        /// </summary>
        public PasswordProtectionData() : this(string.Empty, string.Empty, string.Empty) { }

        private string oldPassword;
        public string OldPassword
        {
            get { return oldPassword; }
            set { oldPassword = value; }
        }

        private string newPassword;
        public string NewPassword
        {
            get { return newPassword; }
            set { newPassword = value; }
        }

        private string confirmedPassword;
        public string ConfirmedPassword
        {
            get { return confirmedPassword; }
            set { confirmedPassword = value; }
        }
    }
}
