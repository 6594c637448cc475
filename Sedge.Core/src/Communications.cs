/*
 * Shows modal Windows Forms message boxes so the application can inform the user, report errors
 * and ask yes/no questions.
 */
using System.Windows.Forms;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core
{
    /// <summary>
    /// Class that implements communication between application
    /// and user.
    /// </summary>
    public class Communications : ICommunications
    {
        #region ICommunications Members

        public void InformUser(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        public void Error(string message)
        {
            // The caption is the localized Strings.MsgError, so callers pass only the message
            // text.
            MessageBox.Show(message, Strings.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool Question(string message, string caption)
        {
            // Only a Yes answer returns true; any other dialog result returns false.
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes;
        }

        #endregion
    }
}
