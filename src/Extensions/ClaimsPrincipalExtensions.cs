using System.Security.Claims;

namespace RenviNex.Web
{
    /// <summary>
    /// Extension methods for ClaimsPrincipal to easily access user information.
    /// </summary>
    public static class ClaimsPrincipalExtensions
    {
        /// <summary>
        /// Gets the user's unique identifier from the name identifier claim.
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal instance.</param>
        /// <returns>The user's ID or null if not found.</returns>
        public static string? GetUserId(this ClaimsPrincipal principal)
        {
            // Only a null principal throws; a missing claim is reported as null, not as an
            // exception.
            if (principal == null) throw new ArgumentNullException(nameof(principal));

            // FindFirst searches every identity on the principal and returns the first match.
            return principal.FindFirst(ClaimTypes.NameIdentifier)?.Value;
        }

        /// <summary>
        /// Gets the user's ID as an integer.
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal instance.</param>
        /// <returns>The user's ID as an integer, or 0 if not found.</returns>
        public static int GetUserIdInt(this ClaimsPrincipal principal)
        {
            // Only a missing claim becomes 0. A present but non-numeric value such as "abc" makes
            // int.Parse throw a FormatException.
            return int.Parse(principal.GetUserId() ?? "0");
        }

        /// <summary>
        /// Gets the user's given name from the given name claim.
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal instance.</param>
        /// <returns>The user's name or null if not found.</returns>
        public static string? GetName(this ClaimsPrincipal principal)
        {
            if (principal == null) throw new ArgumentNullException(nameof(principal));

            return principal.FindFirst(ClaimTypes.GivenName)?.Value;
        }

        /// <summary>
        /// Checks if the user is logged in by checking authentication status and a valid user ID.
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal instance.</param>
        /// <returns>True if the user is authenticated and has a valid user ID (not 0), otherwise false.</returns>
        public static bool IsLogged(this ClaimsPrincipal principal)
        {
            // A null principal counts as not logged in, unlike GetUserId, which throws.
            if (principal == null) return false;

            // Verify identity is authenticated and user ID is not 0
            if (principal.Identity?.IsAuthenticated != true
                || principal.GetUserIdInt() == 0)
                return false;

            // The user ID check can still throw when the claim is present but not an integer.
            return true;
        }

        /// <summary>
        /// Gets the value of a specific claim by its type.
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal instance.</param>
        /// <param name="claimType">The type of claim to find.</param>
        /// <returns>The claim value or null if not found.</returns>
        public static string? ClaimValue(this ClaimsPrincipal principal, string claimType)
        {
            // Claim types are matched case-sensitively here, while FindFirst in GetUserId matches
            // them without regard to case.
            return principal.Claims.FirstOrDefault(c => c.Type == claimType)?.Value;
        }
    }
}
