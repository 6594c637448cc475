/*
 * Supplies the add-files screen to the shared controller base. It builds the view around a view
 * model that gets the base's Suite and Options, and returns the localized caption.
 */
using Sedge.Core.Configuration;
using Sedge.UI.View;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.ViewModel;

namespace Sedge.UI.Controller
{
    /// <summary>
    /// Controller for adding files.
    /// </summary>
    class AddFilesController : SimpleControllerBase<AddFilesView>
    {
        protected override AddFilesView CreateView()
        {
            return new AddFilesView(new AddFilesViewModel(Suite, Options));
        }

        protected override string GetControllerCaption()
        {
            return Strings.AddFilesCaption;
        }
    }
}
