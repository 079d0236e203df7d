using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace RenviNex.Web
{
    /// <summary>
    /// Extension methods for ISession to store and retrieve objects in session.
    /// </summary>
    public static class SessionExtensions
    {
        /// <summary>
        /// Serializes and stores an object in the session using JSON serialization.
        /// Ignores reference loops during serialization.
        /// </summary>
        /// <param name="session">The ISession instance.</param>
        /// <param name="key">The session key to store the object under.</param>
        /// <param name="value">The object to store (must be serializable).</param>
        public static void SetObject(this ISession session, string key, object value)
        {
            // Cyclic references are left out of the JSON instead of failing serialization. Type
            // information is not stored, so the reader must ask for a compatible type.
            session.SetString(key, JsonConvert.SerializeObject(value, new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            }));
        }

        /// <summary>
        /// Retrieves and deserializes an object from the session using JSON deserialization.
        /// </summary>
        /// <typeparam name="T">The type to deserialize the object to.</typeparam>
        /// <param name="session">The ISession instance.</param>
        /// <param name="key">The session key to retrieve the object from.</param>
        /// <returns>The deserialized object or default value if the key is not found.</returns>
        public static T? GetObject<T>(this ISession session, string key)
        {
            // A missing key returns default, which is null for reference types and 0 for int. This
            // cannot be told apart from a stored null or zero.
            string? value = session.GetString(key);
            return value == null ? default : JsonConvert.DeserializeObject<T>(value);
        }
    }
}
