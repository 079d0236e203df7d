using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of IHtmlContent.ToHtmlString and TagBuilder.GetHtml.
    /// </summary>
    public class HtmlRenderingTests
    {
        /// <summary>
        /// An HtmlString stays raw; other content is written with its text encoded.
        /// </summary>
        [Fact]
        public void ToHtmlString_RendersContent()
        {
            HtmlContentBuilder builder = new();
            // Append encodes its text, while AppendHtml writes it raw.
            builder.Append("<b>").AppendHtml("<i>x</i>");

            Assert.Equal("<b>raw</b>", new HtmlString("<b>raw</b>").ToHtmlString());
            Assert.Equal("&lt;b&gt;<i>x</i>", builder.ToHtmlString());
        }

        /// <summary>
        /// A TagBuilder renders with its attributes and encoded inner text.
        /// </summary>
        [Fact]
        public void GetHtml_RendersTag()
        {
            TagBuilder link = new("a");
            link.Attributes.Add("href", "/?tag=section");
            link.InnerHtml.Append("Fish & chips");

            // The "&" in the inner text becomes "&amp;". The href needs no encoding and appears as
            // given.
            Assert.Equal("<a href=\"/?tag=section\">Fish &amp; chips</a>", link.GetHtml());
        }
    }
}
