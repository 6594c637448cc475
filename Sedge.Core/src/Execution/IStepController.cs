/*
 * A step with a view and caption; EnterStep and LeaveStep take direction flags and return bools.
 */
using Sedge.Core.Configuration;

namespace Sedge.Core.Execution
{
    public interface IStepController
    {
        object View { get; }

        string Caption { get; }

        void Initialize(Suite suite, Options options);

        bool EnterStep(bool fromPrev);

        bool LeaveStep(bool toNext);
    }
}
