using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Text.Encodings.Web;

namespace RenviNex.Web
{
    /// <summary>
    /// Extension methods for TagBuilder to render it as HTML string.
    /// </summary>
    public static class TagBuilderExtensions
    {
        /// <summary>
        /// Renders the TagBuilder content as an HTML string using the default HTML encoder.
        /// </summary>
        /// <param name="tagBuilder">The TagBuilder instance to render.</param>
        /// <returns>The HTML string representation of the tag.</returns>
        public static string GetHtml(this TagBuilder tagBuilder)
        {
            using StringWriter writer = new();
            // The whole element is written, with encoded attribute values and the inner HTML as
            // already built.
            tagBuilder.WriteTo(writer, HtmlEncoder.Default);
            return writer.ToString();
        }
    }
}
