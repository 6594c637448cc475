/*
 * Supplies the tracking-information screen to the shared controller base. It creates the view with
 * a view model that gets only Suite, not Options, and returns the localized caption.
 */
using Sedge.Core.Globalization.Locale;
using Sedge.UI.View;
using Sedge.UI.ViewModel;

namespace Sedge.UI.Controller
{
    /// <summary>
    /// Tracking information controller.
    /// </summary>
    public class TrackingInfoController : SimpleControllerBase<TrackingInfoView>
    {
        protected override TrackingInfoView CreateView()
        {
            return new TrackingInfoView(new TrackingInfoViewModel(Suite));
        }

        protected override string GetControllerCaption()
        {
            return Strings.TrackingInfoCaption;
        }

    }
}
