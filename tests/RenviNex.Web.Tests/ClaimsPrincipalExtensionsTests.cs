using System.Security.Claims;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of the ClaimsPrincipal helpers.
    /// </summary>
    public class ClaimsPrincipalExtensionsTests
    {
        /// <summary>
        /// A null authenticationType makes an unauthenticated identity that still holds the claims.
        /// </summary>
        private static ClaimsPrincipal User(string id, string? authenticationType = "Cookies")
        {
            ClaimsIdentity identity = new(
            [
                new(ClaimTypes.NameIdentifier, id),
                new(ClaimTypes.GivenName, "Bea"),
                new("role", "admin")
            ], authenticationType);
            return new(identity);
        }

        /// <summary>
        /// A signed-in user's id, name and claims are read from the principal.
        /// </summary>
        [Fact]
        public void SignedInUser_IsReadFromClaims()
        {
            ClaimsPrincipal user = User("7");

            Assert.Equal("7", user.GetUserId());
            // The id claim "7" is read as the number 7.
            Assert.Equal(7, user.GetUserIdInt());
            Assert.Equal("Bea", user.GetName());
            Assert.Equal("admin", user.ClaimValue("role"));
            Assert.Null(user.ClaimValue("missing"));
            Assert.True(user.IsLogged());
        }

        /// <summary>
        /// IsLogged is false for an unauthenticated user, for user id 0 and for no principal.
        /// </summary>
        [Fact]
        public void IsLogged_IsFalse_WithoutAuthenticationOrId()
        {
            Assert.False(User("7", authenticationType: null).IsLogged());
            // Authenticated, but user id 0 still counts as not logged in.
            Assert.False(User("0").IsLogged());
            // A null principal gives false here, while GetUserId throws ArgumentNullException.
            Assert.False(((ClaimsPrincipal)null!).IsLogged());
        }

        /// <summary>
        /// Reading the id of no principal throws.
        /// </summary>
        [Fact]
        public void GetUserId_OfNullPrincipal_Throws()
        {
            ClaimsPrincipal principal = null!;

            Assert.Throws<ArgumentNullException>(() => principal.GetUserId());
        }
    }
}
