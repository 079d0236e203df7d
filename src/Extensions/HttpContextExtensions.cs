using Microsoft.AspNetCore.Http;

namespace RenviNex
{
    /// <summary>
    /// Extension methods for HttpContext.
    /// </summary>
    public static class HttpContextExtensions
    {
        /// <summary>
        /// Gets the base URL of the current request (e.g., "https://example.com").
        /// </summary>
        /// <param name="httpContext">The HttpContext instance.</param>
        /// <returns>The base URL or null if HttpContext is not available.</returns>
        public static string? GetRequestBaseUrl(this HttpContext httpContext)
        {
            HttpRequest? request = httpContext?.Request;
            return request == null ? null : $"{request.Scheme}://{request.Host}";
        }
    }
}
