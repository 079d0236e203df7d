using Microsoft.AspNetCore.Http;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of HttpContext.GetRequestBaseUrl.
    /// </summary>
    public class HttpContextExtensionsTests
    {
        /// <summary>
        /// The base URL is the request's scheme and host, port included.
        /// </summary>
        [Fact]
        public void GetRequestBaseUrl_GivesSchemeAndHost()
        {
            DefaultHttpContext context = new();
            context.Request.Scheme = "https";
            // A non-default port stays in the base URL, and the path is left out.
            context.Request.Host = new HostString("example.com", 8443);
            context.Request.Path = "/Home/Index";

            Assert.Equal("https://example.com:8443", context.GetRequestBaseUrl());
        }

        /// <summary>
        /// Without a context there is no base URL.
        /// </summary>
        [Fact]
        public void GetRequestBaseUrl_OfNullContext_IsNull()
        {
            HttpContext context = null!;

            // A null context gives null rather than an exception.
            Assert.Null(context.GetRequestBaseUrl());
        }
    }
}
