/*
 * Shows a suite together with its ordered list of step controllers.
 */
using System.Collections.Generic;
using Sedge.Core.Configuration;

namespace Sedge.Core.Execution
{
    public interface IMasterController
    {
        void Show(Suite suite, List<IStepController> stepControllers);
    }
}
