/*
 * Supplies the contacts step: a view built on a view model that gets the controller's Suite and
 * Options, with the localized contacts caption as its default title.
 */
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.View;
using Sedge.UI.ViewModel;

namespace Sedge.UI.Controller
{
    public class ContactsController: SimpleControllerBase<ContactsView>
    {
        protected override ContactsView CreateView()
        {
            return new ContactsView(new ContactsViewModel(Suite, Options));
        }

        protected override string GetControllerCaption()
        {
            return Strings.ContactsCaption;
        }
    }
}
