using Microsoft.AspNetCore.Razor.TagHelpers;
using RenviNex.Web.TagHelpers;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of the custom-tag tag helper.
    /// </summary>
    public class CustomTagHelperTests
    {
        private static async Task<string> Render(string? tag, TagHelperAttributeList attributes)
        {
            // The context gets a read-only copy of the attributes, and the output gets the list
            // itself.
            TagHelperContext context = new("custom-tag", new(attributes), new Dictionary<object, object>(), "id");
            // The child content is fixed HTML, so it is written without encoding.
            TagHelperOutput output = new("custom-tag", attributes, (_, _) =>
                Task.FromResult<TagHelperContent>(new DefaultTagHelperContent().SetHtmlContent("<p>Hi</p>")));

            await new CustomTagHelper { Tag = tag }.ProcessAsync(context, output);

            return output.ToHtmlString();
        }

        /// <summary>
        /// The element is written as the named tag, with its attributes and content.
        /// </summary>
        [Fact]
        public async Task RendersAsNamedTag()
        {
            Assert.Equal("<div class=\"page\"><p>Hi</p></div>", await Render("div", [new("class", "page")]));
        }

        /// <summary>
        /// Without a tag nothing is written, and attributes with no value are dropped.
        /// </summary>
        [Fact]
        public async Task WithoutTag_RendersNothing_AndEmptyAttributesAreDropped()
        {
            // A null tag suppresses the whole element, content included.
            Assert.Equal("", await Render(null, [new("class", "page")]));
            // Both "title" with an empty value and "hidden" with no value are dropped.
            Assert.Equal("<section id=\"main\"><p>Hi</p></section>", await Render("section", [new("id", "main"), new("title", ""), new("hidden")]));
        }
    }
}
