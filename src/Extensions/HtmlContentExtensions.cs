using Microsoft.AspNetCore.Html;
using System.Text.Encodings.Web;

namespace RenviNex.Web
{
    /// <summary>
    /// Extension methods for IHtmlContent to convert it to its HTML string representation.
    /// </summary>
    public static class HtmlContentExtensions
    {
        /// <summary>
        /// Converts IHtmlContent to its HTML string representation.
        /// For HtmlString, returns the raw HTML value. For other implementations,
        /// writes content to a StringWriter using the default HTML encoder.
        /// </summary>
        /// <param name="htmlContent">The IHtmlContent instance to convert.</param>
        /// <returns>The HTML string representation of the content.</returns>
        public static string ToHtmlString(this IHtmlContent htmlContent)
        {
            // HtmlString is returned as is, with no encoding.
            if (htmlContent is HtmlString htmlString)
            {
                return htmlString.Value!;
            }

            using StringWriter writer = new();
            // Any plain-text parts of other content are HTML-encoded as they are written.
            htmlContent.WriteTo(writer, HtmlEncoder.Default);
            return writer.ToString();
        }
    }
}
