/*
 * Supplies the welcome step's view, built over a WelcomeViewModel made from the inherited Options,
 * and takes the step's caption from the localized strings.
 */
using Sedge.Core.Globalization.Locale;
using Sedge.UI.View;
using Sedge.UI.ViewModel;

namespace Sedge.UI.Controller
{
    /// <summary>
    /// Welcome step.
    /// </summary>
    public class WelcomeController : SimpleControllerBase<WelcomeView>
    {
        protected override WelcomeView CreateView()
        {
            return new WelcomeView(new WelcomeViewModel(Options));
        }

        protected override string GetControllerCaption()
        {
            return Strings.WelcomeViewCaption;
        }
    }
}
