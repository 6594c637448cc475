/*
 * Supplies the screenshot screen to the shared controller base. It creates the view with a view
 * model built from the base's Suite and Options, and returns the localized caption.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.View;
using Sedge.UI.ViewModel;

namespace Sedge.UI.Controller
{
    /// <summary>
    /// Screenshot controller.
    /// </summary>
    public class ScreenshotController : SimpleControllerBase<ScreenshotView>
    {
        protected override ScreenshotView CreateView()
        {
            return new ScreenshotView(new ScreenshotViewModel(Suite, Options));
        }

        protected override string GetControllerCaption()
        {
            return Strings.ScreenshotViewCaption;
        }

    }
}
