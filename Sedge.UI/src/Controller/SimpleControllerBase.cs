/*
 * Base class for step controllers that have a single view. Initialize stores Suite and Options.
 * The first read of View builds the view through CreateView. Moving forward out of the step makes
 * the view transfer its data. Subclasses supply the view and a default caption, and they can hook
 * initialization or step entry.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Execution;

namespace Sedge.UI.Controller
{
    public abstract class SimpleControllerBase<T> : IStepController where T : class, ITransferable, new()
    {
        private T _view;

        protected abstract T CreateView();
        protected abstract string GetControllerCaption();

        #region Implementation of IStepController

        public Suite Suite { get; set; }
        public Options Options { get; set; }

        public object View
        {
            get
            {
                // The view is built once, on first access, from whatever Suite and Options hold at
                // that moment; later Initialize calls do not rebuild it.
                if (_view == null)
                {
                    _view = CreateView();
                }

                return _view;
            }
        }

        public T StepView
        {
            get
            {
                return (T)View;
            }
        }

        public string Caption
        {
            get
            {
                string title = Options.Caption();

                // A caption from Options takes priority; a null or empty one falls back to the
                // subclass caption.
                if (string.IsNullOrEmpty(title))
                {
                    title = GetControllerCaption();
                }

                return title;
            }
        }

        public void Initialize(Suite suite, Options options)
        {
            Suite = suite;
            Options = options;

            OnInitialize();
        }

        public bool EnterStep(bool fromPrev)
        {
            return OnEnterStep(fromPrev);
        }

        public bool LeaveStep(bool toNext)
        {
            // Data is pulled from the view only on a forward move, and leaving the step is never
            // refused.
            if (toNext)
            {
                OnTransferData();
            }

            return true;
        }
        #endregion

        protected virtual void OnInitialize() { }

        protected virtual void OnTransferData()
        {
            StepView.TransferData();
        }

        protected virtual bool OnEnterStep(bool fromPrev)
        {
            return true;
        }
    }
}
