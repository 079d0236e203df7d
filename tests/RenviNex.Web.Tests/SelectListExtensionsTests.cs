using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of NewSelectList and SetPlaceholder.
    /// </summary>
    public class SelectListExtensionsTests
    {
        /// <summary>
        /// A colour row for the lists.
        /// </summary>
        public class Color
        {
            /// <summary>The key.</summary>
            public int Id { get; set; }

            /// <summary>The name shown.</summary>
            public string Name { get; set; } = "";
        }

        /// <summary>
        /// The rows are the shared list below, so tests must not change it.
        /// </summary>
        private class ColorContext(DbContextOptions options) : DbContext(options)
        {
            public DbSet<Color> Colors => Set<Color>();
        }

        /// <summary>
        /// Ids 1 and 2 are fixed, so each in-memory database needs its own name to avoid key
        /// clashes.
        /// </summary>
        private static readonly List<Color> Colors = [new() { Id = 1, Name = "Red" }, new() { Id = 2, Name = "Blue" }];

        /// <summary>
        /// Writes each item as value, colon and text, plus "*" when selected, e.g. "2:Blue*".
        /// </summary>
        private static string[] Items(SelectList? list) =>
            [.. list!.Select(item => $"{item.Value}:{item.Text}{(item.Selected ? "*" : "")}")];

        /// <summary>
        /// A list becomes a SelectList on the named fields, with its selected value.
        /// </summary>
        [Fact]
        public void NewSelectList_FromList()
        {
            // The selected value 2 matches Id 2, so only Blue is marked.
            SelectList list = Colors.NewSelectList("Id", "Name", 2);

            Assert.Equal(["1:Red", "2:Blue*"], Items(list));
        }

        /// <summary>
        /// An EF Core query is read asynchronously into a SelectList.
        /// </summary>
        [Fact]
        public async Task NewSelectList_FromQuery()
        {
            using ColorContext db = new(new DbContextOptionsBuilder().UseInMemoryDatabase(nameof(NewSelectList_FromQuery)).Options);
            db.Colors.AddRange(Colors);
            await db.SaveChangesAsync();

            // The order by name runs in the query, so Blue comes before Red.
            SelectList list = await db.Colors.OrderBy(c => c.Name).NewSelectList("Id", "Name");

            Assert.Equal(["2:Blue", "1:Red"], Items(list));
        }

        /// <summary>
        /// The placeholder goes first, in both forms, and the selected value stays selected.
        /// </summary>
        [Fact]
        public void SetPlaceholder_InsertsFirstItem()
        {
            SelectList list = Colors.NewSelectList("Id", "Name", 2);

            // The default placeholder value is "", so the item prints as ":Choose".
            Assert.Equal([":Choose", "1:Red", "2:Blue*"], Items(list.SetPlaceholder("Choose")));
            // The HtmlString's markup is kept as the item text, and "0" becomes the value.
            Assert.Equal(["0:<i>Choose</i>", "1:Red", "2:Blue*"], Items(list.SetPlaceholder(new HtmlString("<i>Choose</i>"), new HtmlString("0"))));
        }

        /// <summary>
        /// A list that already starts with an empty value is returned as it is, and no list gives null.
        /// </summary>
        [Fact]
        public void SetPlaceholder_KeepsExistingPlaceholder_AndNullList()
        {
            // The first value is "", so SetPlaceholder returns this same instance.
            SelectList withPlaceholder = new(new[] { new SelectListItem("None", ""), new SelectListItem("Red", "1") }, "Value", "Text");
            SelectList missing = null!;

            Assert.Same(withPlaceholder, withPlaceholder.SetPlaceholder("Choose"));
            // A null list gives null from both overloads.
            Assert.Null(missing.SetPlaceholder("Choose"));
            Assert.Null(missing.SetPlaceholder(new HtmlString("Choose")));
        }
    }
}
