using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using RenviNex.Web.Extensions;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of ViewContext.GetAction and GetController.
    /// </summary>
    public class ViewContextExtensionsTests
    {
        /// <summary>
        /// The action and controller come from the route values, as routing names them.
        /// </summary>
        [Fact]
        public void GetActionAndController_ReadRouteValues()
        {
            ViewContext view = new() { RouteData = new() };
            // Routing stores these under the lower-case keys "action" and "controller".
            view.RouteData.Values["action"] = "Index";
            view.RouteData.Values["controller"] = "Home";

            Assert.Equal("Index", view.GetAction());
            Assert.Equal("Home", view.GetController());
        }

        /// <summary>
        /// A route without those values gives empty strings.
        /// </summary>
        [Fact]
        public void GetActionAndController_WithoutValues_AreEmpty()
        {
            ViewContext view = new() { RouteData = new RouteData() };

            // Missing route values give empty strings, not null.
            Assert.Equal("", view.GetAction());
            Assert.Equal("", view.GetController());
        }
    }
}
