using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace KeyboardMapping.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// Port 0 lets the system pick a free port. Stopping the listener frees that port for the
        /// server below.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task AuthenticateLicenseAsksTheServerAndTakesItsRefusal()
        {
            int port = FreePort();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Process-wide setting, so tests that change it must not run in parallel.
            Environment.SetEnvironmentVariable("LICENSE_SERVER", "http://127.0.0.1:" + port);
            string method = null, path = null, form = null;
            // GetContext blocks until a request arrives, so it runs on another thread while
            // AuthenticateLicense waits.
            var answer = Task.Run(() =>
            {
                var context = server.GetContext();
                method = context.Request.HttpMethod;
                path = context.Request.Url.AbsolutePath;
                form = new StreamReader(context.Request.InputStream).ReadToEnd();
                var writer = new StreamWriter(context.Response.OutputStream);
                writer.Write("false");
                writer.Close();
            });
            try
            {
                Assert.False(License.AuthenticateLicense("KEY-123"));
                // Awaiting lets the captured values be read safely and surfaces any failure in the
                // server task.
                await answer;
                Assert.Equal("POST", method);
                Assert.Equal("/AuthenticateLicense.php", path);
                Assert.Contains("license_key=KEY-123", form);
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void AuthenticateLicenseIsFalseWhenNoServerAnswers()
        {
            // Nothing listens on this port, so the call must return false without throwing.
            Environment.SetEnvironmentVariable("LICENSE_SERVER", "http://127.0.0.1:" + FreePort());
            Assert.False(License.AuthenticateLicense("KEY-123"));
        }
    }
}
