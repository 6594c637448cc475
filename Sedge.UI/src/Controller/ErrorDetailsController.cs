/*
 * Gives the error details step a view built on a new view model over the suite and the step's
 * options, and takes the step's caption from the localized string table.
 */
using Sedge.Core.Globalization.Locale;
using Sedge.UI.View;
using Sedge.UI.ViewModel;

namespace Sedge.UI.Controller
{
    /// <summary>
    /// Error details step: application, severity, report type and description.
    /// </summary>
    public class ErrorDetailsController : SimpleControllerBase<ErrorDetailsView>
    {
        protected override ErrorDetailsView CreateView()
        {
            return new ErrorDetailsView(new ErrorDetailsViewModel(Suite, Options));
        }

        protected override string GetControllerCaption()
        {
            return Strings.DetailsCaption;
        }
    }
}
