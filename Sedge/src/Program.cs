/*
 * Starts the WinForms application by registering a MessageBox-based Communications and the startup
 * folder in the shared Services, then running a Bootstrapper. Only SedgeExceptionBase failures are
 * caught and shown as error dialogs.
 */
using System;
using System.Windows.Forms;
using Sedge.Core;
using Sedge.Core.App;
using Sedge.Core.Globalization.Locale;
using Sedge.Core.Exceptions;

namespace Sedge
{
    static class Program
    {
        /// <summary>
        /// Entry point
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or WinForms throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault( false );
            
            // Set before bootstrapping so the catch block below can report errors through it.
            Services.Communications = new Communications();
            Services.StartupFolder = Application.StartupPath;

            try {
                Bootstrapper bootstrapper = new Bootstrapper();
                bootstrapper.Run(null, out _);
            } catch( SedgeExceptionBase ex ) {
                Services.Communications.Error( ex.Message );
            }
        }
    }

    public class Communications : ICommunications
    {
        public void InformUser( string message, string caption )
        {
            MessageBox.Show( message, caption );
        }

        public void Error( string message )
        {
           MessageBox.Show( message, Strings.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
        
        public bool Question( string message, string caption )
        {
            // Returns true only when the user clicks Yes.
            return MessageBox.Show( message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes;
        }
    }
}
