/*
 * A static logging facade backed by one logger, which is created in the static constructor. The
 * Debug overloads write only when debug logging is enabled. LogAndShowException first moves onto
 * the parent form's UI thread if needed. It then joins the outer and all inner exception messages,
 * logs at Fatal or Error, and shows an Abort/Retry/Ignore box, where Abort exits the application.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Forms;

using Jalterex.Logging;
using Jalterex.Windows.Forms;

using GH1x00Configurator.Common.Properties;
#endregion

namespace GH1x00Configurator.Common
{
    public static class Logger
    {
        private static ILog _logger;

        #region Constructors

        static Logger()
        {
            _logger = LogManager.GetLogger();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Logs debug message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        public static void Debug(string message)
        {
            if (_logger.IsDebugEnabled)
                _logger.Debug(message);
        }

        /// <summary>
        /// Logs debug and exception.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="exception">Exception to log.</param>
        public static void Debug(string message, Exception exception)
        {
            if (_logger.IsDebugEnabled)
                _logger.Debug(message, exception);
        }

        /// <summary>
        /// Logs and shows exception message.
        /// </summary>
        /// <param name="exception">Exception to log.</param>
        /// <param name="isTerminating">Specify whether sources of this exception are impossible to be resolved by application at runtime.</param>
        public static void LogAndShowException(Form parent, Exception exception, bool isTerminating)
        {
            // When called off the form's thread, the method queues itself on that thread with
            // BeginInvoke and returns at once, so the caller never waits for the dialog.
            if (parent != null && parent.InvokeRequired)
            {
                parent.BeginInvoke(new LogAndShowExceptionHandler(LogAndShowException), parent, exception, isTerminating);
                return;
            }

            var result = DialogResult.Abort;

            // Example: an outer message "Timeout" with one inner "Port busy" produces
            // ErrorMessage, a colon, a blank line and tab-Timeout, followed by newline-tab-Port
            // busy from the loop below.
            var errorMessage =
                string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}:\n\n\t{1}",
                    Resources.ErrorMessage,
                    exception.Message
                );

            var errorUserInstructions = Resources.ErrorUserInstructions;

            // The log text holds only the outer message; the full inner chain travels in the
            // exception object passed to the logger.
            var errorExtraMessage = exception.Message;

            for (var innerException = exception.InnerException;
                 innerException != null;
                 innerException = innerException.InnerException)
            {
                errorMessage =
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}\n\t{1}",
                        errorMessage,
                        innerException.Message
                    );
            }

            // Logging failures are swallowed so the dialog is still shown.
            try
            {
                // Try to log exception.
                if (isTerminating)
                {
                    _logger.Fatal(errorExtraMessage, exception);
                }
                else
                {
                    _logger.Error(errorExtraMessage, exception);
                }
            }
            catch
            {
                // No logger or logger failed.
            }

            // A null or hidden parent gives a null owner, and the message box then appears without
            // an owner window.
            var parentForm =
                parent != null && parent.Visible && !parent.InvokeRequired ?
                parent as IWin32Window :
                null;

            // Show error message box.
            result =
                RtlAwareMessageBox.Show(
                    parentForm,
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}\n\n{1}",
                        errorMessage,
                        errorUserInstructions
                    ),
                    "Error",
                    MessageBoxButtons.AbortRetryIgnore,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button3
                );

            // If user has chosen to abort application.
            if (result == DialogResult.Abort)
            {
                // Abort is logged as fatal before Application.Exit. Any exception from the exit
                // call is ignored.
                if (_logger.IsFatalEnabled) _logger.Fatal("User has chosen to abort application.");
                try
                {
                    // Try to exit this app.
                    Application.Exit();
                }
                catch
                {
                    // Application exit failed.
                }
            }

            // If user has chosen to ignore error.
            if (result == DialogResult.Ignore)
            {
                // Button3 of AbortRetryIgnore is Ignore, so that is the default answer. Retry
                // takes no further action in this method.
                if (_logger.IsInfoEnabled) _logger.Info("User has chosen to ignore error.");
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Matches the signature of LogAndShowException, so BeginInvoke can pass the same three
        /// arguments back into it.
        /// </summary>
        delegate void LogAndShowExceptionHandler(Form parent, Exception exception, bool isTerminating);

        #endregion
    }
}
