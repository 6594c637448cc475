using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sedge.Core;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.View;

namespace Sedge.UI
{
    /// <summary>
    /// Shows the wizard over the step controllers and deletes the report on exit when asked to.
    /// </summary>
    public class MasterController : IMasterController
    {
        /// <summary>
        /// Returns when the wizard window closes. The window runs its own message loop on the
        /// calling thread, so hiding it (as the screenshot step does) does not end it.
        /// </summary>
        public void Show(Suite suite, List<IStepController> stepControllers)
        {
            Application.Run(new MasterForm(stepControllers));

            if (Services.ViewManager.CleanOnExit)
            {
                try
                {
                    Services.FileSystem.Directory.Delete(suite.WorkingFolder, true);
                    Services.FileSystem.File.Delete(suite.ZipFile);
                }
                catch (Exception)
                {
                    Services.Communications.Error(Strings.MsgErrorFilesDelete);
                }
            }
        }
    }
}
