/*
 * Drives the collect step of the wizard. Initialize stores the suite and options. The View getter
 * builds the view model and view on its first read. EnterStep starts the report build through that
 * view model. Caption falls back to a localized string when the options give none.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.Controller
{
    public class CollectController : IStepController
    {
        private Suite _suite;
        private Options _options;

        private Sedge.UI.View.CollectView _view;
        private ViewModel.CollectViewModel _viewModel;
        public object View
        {
            get
            {
                // The view model is created only here, so every later use of _viewModel depends on
                // View having been read at least once.
                if (_view == null)
                {
                    _viewModel = new ViewModel.CollectViewModel(_suite, _options);
                    _view = new Sedge.UI.View.CollectView(_viewModel);
                }
                return _view;
            }
        }

        public string Caption
        {
            get
            {
                string caption = _options.Caption();
                if (string.IsNullOrEmpty(caption))
                {
                    caption = Strings.CollectCaption;
                }
                return caption;
            }
        }

        public void Initialize(Suite suite, Options options)
        {
            _suite = suite;
            _options = options;
        }

        public bool EnterStep(bool fromPrev)
        {
            // This throws NullReferenceException if View was never read before entering the step.
            // Each entry starts a new build.
            _viewModel.Start();
            return false;
        }

        public bool LeaveStep(bool toNext)
        {
            return false;
        }
    }
}
