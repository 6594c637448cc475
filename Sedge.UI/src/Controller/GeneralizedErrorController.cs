/*
 * Supplies a details view through SimpleControllerBase. It builds the view from a new view model
 * over the base's Suite and Options and gives it a fixed localized caption.
 */
using Sedge.UI.View;
using Sedge.UI.ViewModel;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.Controller
{
    public class GeneralizedErrorController : SimpleControllerBase<GeneralizedErrorView>
    {
        protected override GeneralizedErrorView CreateView()
        {
            return new GeneralizedErrorView(new GeneralizedErrorViewModel(Suite, Options));
        }

        protected override string GetControllerCaption()
        {
            return Strings.DetailsCaption;
        }
    }
}
