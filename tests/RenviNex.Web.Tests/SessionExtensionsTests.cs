using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace RenviNex.Web.Tests
{
    /// <summary>
    /// Tests of ISession.SetObject and GetObject on the framework's distributed session.
    /// </summary>
    public class SessionExtensionsTests
    {
        /// <summary>
        /// An object that may refer to itself.
        /// </summary>
        public class Node
        {
            /// <summary>The name kept.</summary>
            public string Name { get; set; } = "";

            /// <summary>Another node, or this one.</summary>
            public Node? Next { get; set; }
        }

        /// <summary>
        /// A real DistributedSession over a memory cache, so values go through the framework's byte
        /// storage. The final true marks a new session key, so nothing is loaded.
        /// tryEstablishSession returns true so that writes are accepted.
        /// </summary>
        private readonly ISession session = new DistributedSession(
            new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())),
            "session-key", TimeSpan.FromMinutes(20), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);

        /// <summary>
        /// An object is kept as JSON and read back.
        /// </summary>
        [Fact]
        public void SetObject_ThenGetObject_RoundTrips()
        {
            session.SetObject("color", new Node { Name = "Red", Next = new() { Name = "Blue" } });

            Node? color = session.GetObject<Node>("color");

            // A null Next is written as null.
            Assert.Equal("{\"Name\":\"Red\",\"Next\":{\"Name\":\"Blue\",\"Next\":null}}", session.GetString("color"));
            Assert.Equal("Blue", color?.Next?.Name);
        }

        /// <summary>
        /// A missing key gives default, and an object that refers to itself is kept without the loop.
        /// </summary>
        [Fact]
        public void GetObject_OfMissingKey_IsDefault_AndLoopsAreIgnored()
        {
            Node loop = new() { Name = "Loop" };
            loop.Next = loop;

            // The self-reference is dropped. Unlike the null at 520, Next is left out of the JSON
            // entirely.
            session.SetObject("loop", loop);

            // A key that was never set gives default, which is null here.
            Assert.Null(session.GetObject<Node>("missing"));
            Assert.Equal("{\"Name\":\"Loop\"}", session.GetString("loop"));
        }
    }
}
