using System.Text;

namespace Sedge.Core.FileSystemWrap.Utils
{
    /// <summary>
    /// Helper class for constructing html structures.
    /// </summary>
    public static class HtmlHelper
    {
        /// <summary>
        /// Constructs a string from an array that will be
        /// separated with break lines (br) tag.
        /// </summary>
        public static string ArrayToBreakedString(string[] lines)
        {
            StringBuilder builder = new StringBuilder();

            // Every line gets a trailing br, including the last, so three lines give
            // "a<br/>b<br/>c<br/>" and an empty array gives an empty string.
            foreach (string line in lines)
                builder.AppendFormat("{0}<br/>", line);

            return builder.ToString();
        }
    }
}
