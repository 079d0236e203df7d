using Microsoft.AspNetCore.Razor.TagHelpers;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RenviNex.Web.TagHelpers
{
    /// <summary>
    /// A TagHelper that replaces the default tag with a custom tag specified by the asp-tag attribute.
    /// </summary>
    /// <remarks>
    /// Usage: &lt;custom-tag asp-tag="div"&gt;content&lt;/custom-tag&gt;
    /// </remarks>
    [HtmlTargetElement("custom-tag", TagStructure = TagStructure.NormalOrSelfClosing)]
    public class CustomTagHelper : TagHelper
    {
        /// <summary>
        /// Gets or sets the HTML tag name to render instead of the default custom tag.
        /// </summary>
        [HtmlAttributeName("asp-tag")]
        public string? Tag { get; set; }

        /// <summary>
        /// Processes the TagHelper by replacing the custom tag with a specified tag.
        /// </summary>
        /// <param name="context">The TagHelper context.</param>
        /// <param name="output">The TagHelper output.</param>
        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            // This clears the tag and its content, so from here on only what is appended below is
            // rendered.
            output.SuppressOutput();

            // Without asp-tag, nothing is rendered, not even the child content.
            if (Tag == null)
                return;

            // Get the inner content of the custom-tag element
            string innerContent = (await output.GetChildContentAsync()).GetContent();

            // TagBuilder rejects an empty tag name, so asp-tag="" throws here.
            TagBuilder tag = new(Tag);

            // Copy all attributes from the original element, except asp-tag, if it has a value.
            foreach (TagHelperAttribute attr in output.Attributes)
            {
                // asp-tag is bound to Tag and so is not in this list. Minimized attributes such as
                // "disabled" have no value and are dropped.
                string? attrValue = attr.Value?.ToString();
                if (!string.IsNullOrWhiteSpace(attrValue))
                    tag.Attributes.Add(attr.Name, attrValue);
            }

            // Append the inner content to the new tag
            tag.InnerHtml.AppendHtml(innerContent);

            // Tag name and wrappers were suppressed, so only the built element is output.
            output.Content.AppendHtml(tag);
        }
    }
}
