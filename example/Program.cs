using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using RenviNex;
using RenviNex.Example;
using RenviNex.Web;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
// AddSession keeps its data in an IDistributedCache, and this registers the in-memory one. Session
// data is lost on restart.
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie();
// Every context built with the name "Example" shares one in-memory store, which is emptied on
// restart.
builder.Services.AddDbContext<ExampleContext>(options => options.UseInMemoryDatabase("Example"));

WebApplication app = builder.Build();
app.UseSession();
app.UseAuthentication();
app.MapDefaultControllerRoute();
app.Run();

namespace RenviNex.Example
{
    /// <summary>
    /// A colour that the example stores.
    /// </summary>
    public class Color
    {
        /// <summary>The key.</summary>
        public int Id { get; set; }

        /// <summary>The name shown.</summary>
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// The example's in-memory database.
    /// </summary>
    public class ExampleContext(DbContextOptions<ExampleContext> options) : DbContext(options)
    {
        /// <summary>The colours added.</summary>
        public DbSet<Color> Colors => Set<Color>();
    }

    /// <summary>
    /// What the index view shows.
    /// </summary>
    public record IndexModel(string Tag, string? BaseUrl, string User, string? LastColor, SelectList? Colors, string Link);

    /// <summary>
    /// Calls the library's helpers with input from the request.
    /// </summary>
    public class HomeController(ExampleContext db) : Controller
    {
        /// <summary>
        /// Signs in with a cookie that holds the given id and name, then goes to the index.
        /// </summary>
        public async Task<IActionResult> SignIn(string id, string name)
        {
            // Giving the identity an authentication type makes it authenticated; without one
            // IsLogged is false. Per the tests, an id of "0" is also not logged in.
            ClaimsIdentity identity = new([new(ClaimTypes.NameIdentifier, id), new(ClaimTypes.GivenName, name)], CookieAuthenticationDefaults.AuthenticationScheme);
            await HttpContext.SignInAsync(new ClaimsPrincipal(identity));
            return Redirect("/");
        }

        /// <summary>
        /// Adds a colour and keeps it in the session as the last one added.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AddColor(string name)
        {
            Color color = new() { Name = name };
            db.Colors.Add(color);
            await db.SaveChangesAsync();
            // Stored after SaveChangesAsync so the JSON holds the Id that the database assigned.
            HttpContext.Session.SetObject("LastColor", color);
            return Redirect("/");
        }

        /// <summary>
        /// Shows the request's base URL, the user, the last colour, the colours and a link, inside the given tag.
        /// </summary>
        public async Task<IActionResult> Index(string tag = "div")
        {
            // An IQueryable<Color> matches IQueryable<object> through covariance, so this takes
            // the async overload, and the ordering runs in the query.
            SelectList colors = await db.Colors.OrderBy(c => c.Name).NewSelectList("Id", "Name");
            TagBuilder link = new("a");
            link.Attributes.Add("href", "/?tag=section");
            link.InnerHtml.Append("Show as a section");

            // Shows "guest" unless IsLogged. The link switches the wrapping tag from the default
            // "div" to "section".
            return View(new IndexModel(
                tag,
                HttpContext.GetRequestBaseUrl(),
                User.IsLogged() ? $"{User.GetName()} ({User.GetUserIdInt()})" : "guest",
                HttpContext.Session.GetObject<Color>("LastColor")?.Name,
                colors.SetPlaceholder("Choose a colour"),
                link.GetHtml()));
        }
    }
}
