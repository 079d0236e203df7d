using Microsoft.AspNetCore.Mvc.Rendering;

namespace RenviNex.Web.Extensions
{
    /// <summary>
    /// Extension methods for ViewContext to easily access route data values.
    /// </summary>
    public static class ViewContextExtensions
    {
        /// <summary>
        /// Gets the current action name from the route data.
        /// </summary>
        /// <param name="viewContext">The ViewContext instance.</param>
        /// <returns>The action name or empty string if not found.</returns>
        public static string GetAction(this ViewContext viewContext)
        {
            // Route value keys are compared case-insensitively, so "Action" finds "action". A
            // missing key yields null here, not an exception.
            return viewContext.RouteData.Values["Action"]?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Gets the current controller name from the route data.
        /// </summary>
        /// <param name="viewContext">The ViewContext instance.</param>
        /// <returns>The controller name or empty string if not found.</returns>
        public static string GetController(this ViewContext viewContext)
        {
            return viewContext.RouteData.Values["Controller"]?.ToString() ?? string.Empty;
        }
    }
}
