/*
 * Builds a five-row table from the contact fields, each row pairing a label from the template
 * strings with the value as given. The finished table is placed in the suite's temporary data
 * under the contacts key, where the report can pick it up.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.ViewModel
{
    /// <summary>
    /// Stores the user's contact information as the report's contacts table.
    /// </summary>
    public class ContactsViewModel
    {
        private readonly Suite _suite;

        public ContactsViewModel(Suite suite, Options options)
        {
            _suite = suite;
        }

        public void StoreData(string firstName, string lastName, string company, string email, string phone)
        {
            var contacts = new ReportTable(_suite);
            // Rows are added in this order, so the report lists first name, last name, company,
            // email and phone.
            contacts.AddRow(TemplateStrings.ContactsFirstName, firstName);
            contacts.AddRow(TemplateStrings.ContactsLastName, lastName);
            contacts.AddRow(TemplateStrings.ContactsCompany, company);
            contacts.AddRow(TemplateStrings.ContactsEmail, email);
            contacts.AddRow(TemplateStrings.ContactsPhone, phone);
            _suite.TempData[TempDataKeys.ContactsKey] = contacts;
        }
    }
}
