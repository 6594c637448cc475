/*
 * Provides the welcome step's header and text, taking them from Options and falling back to
 * localized defaults.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.ViewModel
{
    public class WelcomeViewModel
    {
        private readonly Options _options;

        public string Header
        {
            get
            {
                string header = _options.Header();
                // A null or empty value counts as unset, and both properties re-read Options on
                // every get.
                if (string.IsNullOrEmpty(header))
                {
                    header = Strings.WelcomeHeader;
                }

                return header;
            }
        }

        public string Text
        {
            get
            {
                string text = _options.Text();
                if (string.IsNullOrEmpty(text))
                {
                    text = Strings.WelcomeText;
                }

                return text;
            }
        }

        public WelcomeViewModel(Options options)
        {
            _options = options;
        }
    }
}
