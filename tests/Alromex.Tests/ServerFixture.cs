/*
 * Runs the built server as a separate Mono process over the test database and gives xunit tests an
 * HTTPS client to it. The constructor first primes the shared container, token and key state in
 * this process. It then copies the build output and keys into a fresh temp folder, writes a
 * password into the exe config and a loopback address and port into UserSettings.xml, and polls
 * the root until the server answers. Send spaces every request through the shared lastRequest
 * time. Dispose stops the process and deletes the folder, and ServerCollection makes one instance
 * serve every class in the "Server" collection.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Server.EmbedIO.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// The program as its users run it: the built Alromex.Server.EmbedIO.exe copied to a folder of
    /// its own, started under Mono with a free port in its settings, over the test database. It
    /// shares the tests' token and RSA keys. Tests that use it join the "Server" collection.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly Process process;

        public ServerFixture()
        {
            // Building the container sets the database environment variables in this process
            // first, so the child process, whose environment is taken from this one, starts with
            // them.
            _ = TestDatabase.Container;
            // These calls run the token and key setup in this process before the key folder is
            // copied below.
            TokenUtil.GetToken(ItemType.Consent, "user", "device");
            _ = EncryptionUtil.PublicKeyXml;

            var repository = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test output folder to the repository root, the first folder
            // holding Backend.slnx.
            while (!File.Exists(Path.Combine(repository.FullName, "Backend.slnx")))
            {
                repository = repository.Parent;
            }
            // A unique temp folder per fixture, so parallel or leftover runs never share files.
            Folder = Path.Combine(Path.GetTempPath(), TestDatabase.Unique("server"));
            Copy(Path.Combine(repository.FullName, "Alromex.Server.EmbedIO", "bin", "Debug"), Folder);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Key"), Path.Combine(Folder, "Resources", "Key"));

            var config = Path.Combine(Folder, "Alromex.Server.EmbedIO.exe.config");
            // Puts an add element directly after the opening appSettings tag of the copied config,
            // leaving the rest of it as built.
            File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>", $"<appSettings><add key=\"UbsqlPassword\" value=\"{UbsqlPassword}\" />"));

            Port = FreePort();
            // The group is named by the full name of the server's Settings type, and it holds the
            // loopback host and the port chosen above.
            File.WriteAllText(Path.Combine(Folder, "UserSettings.xml"),
                $"<settings><group name=\"{typeof(Settings).FullName}\"><setting name=\"hostAddress\">127.0.0.1</setting>"
                + $"<setting name=\"portNumber\">{Port}</setting></group></settings>");

            var start = new ProcessStartInfo("mono", "Alromex.Server.EmbedIO.exe")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false
            };
            // Makes Mono ignore letter case and separator differences in file paths used by the
            // program.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The stubs/netsh folder comes first on PATH, so a netsh the program runs resolves to
            // the stub copied with the build.
            start.EnvironmentVariables["PATH"] = Path.Combine(Folder, "stubs", "netsh") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            // Without UBRSRoot the file store does not come from the test machine's setting;
            // FileStore expects it under Folder.
            start.EnvironmentVariables.Remove("UBRSRoot");
            process = Process.Start(start);

            // Every server certificate is accepted, because the server presents a self-signed one.
            Client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (_, _, _, _) => true })
            {
                BaseAddress = new Uri($"https://127.0.0.1:{Port}/")
            };
            // Polls the root every 500 ms; connection failures surface from .Result as
            // AggregateException and are swallowed only before the 90 second deadline and while
            // the process runs, after which they escape and the fixture fails to start.
            var deadline = DateTime.Now.AddSeconds(90);
            while (true)
            {
                try
                {
                    if (Client.GetAsync("").Result.IsSuccessStatusCode) break;
                }
                catch (AggregateException) when (DateTime.Now < deadline && !process.HasExited)
                {
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// The program's folder; its file store is the UBRS folder in it.
        /// </summary>
        public string Folder { get; }

        /// <summary>
        /// For example FileStore("A1", "x.pdf") gives Folder/UBRS/A1/x.pdf.
        /// </summary>
        public string FileStore(string serviceCode, string path) => Path.Combine(Folder, "UBRS", serviceCode, path);

        /// <summary>
        /// The administrator credential the program is configured with here.
        /// </summary>
        public const string UbsqlPassword = "ubsql-test";

        public int Port { get; }

        public HttpClient Client { get; }

        /// <summary>
        /// Shared by every test using this fixture; it starts at DateTime's default, so the first
        /// request never waits.
        /// </summary>
        private DateTime lastRequest;

        /// <summary>
        /// Sends a request, with a JSON body (or the given content) and a token; answers the
        /// status, the body as JSON (null when empty or not JSON) and the response.
        /// </summary>
        public async Task<Reply> Send(HttpMethod method, string path, object body = null, string token = null)
        {
            // Relative to BaseAddress, so "/" becomes an empty path that resolves to the server
            // root.
            var request = new HttpRequestMessage(method, path.TrimStart('/'));
            if (body is HttpContent content)
            {
                request.Content = content;
            }
            else if (body != null)
            {
                // A string is sent as it stands, which is how tests send raw JSON such as "{}";
                // any other object is serialized by Json.NET.
                request.Content = new StringContent(body as string ?? JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            if (token != null)
            {
                // Added without validation so the token goes into the header exactly as given,
                // with no scheme required.
                request.Headers.TryAddWithoutValidation("Authorization", token);
            }
            // The program bans an address that sends more than 100 requests a second: keep well under it.
            var wait = lastRequest.AddMilliseconds(20) - DateTime.UtcNow;
            if (wait > TimeSpan.Zero) await Task.Delay(wait);
            lastRequest = DateTime.UtcNow;
            var response = await Client.SendAsync(request);
            var text = await response.Content.ReadAsStringAsync();
            JToken json = null;
            try
            {
                // A body that is not JSON, such as the HTML index page, leaves Json null; Text
                // still holds it.
                json = string.IsNullOrEmpty(text) ? null : JToken.Parse(text);
            }
            catch (JsonReaderException)
            {
            }
            return new Reply { Status = (int) response.StatusCode, Json = json, Text = text, Response = response };
        }

        /// <summary>
        /// A user with a password and an approved device, as the database would hold them.
        /// </summary>
        public static (string userId, string deviceId) ApprovedUser(string password = "secret", bool approved = true)
        {
            // Fresh ids per call, so tests can insert users without clashing.
            var userId = TestDatabase.Unique("u");
            var deviceId = TestDatabase.Unique("d");
            TestDatabase.Execute("INSERT INTO userinfo (userid, password, uname, part, accessdeny, pwdinvalid) VALUES (@userId, @password, '테스터', '의사', 0, 0)", new { userId, password });
            // isapproved is stored as 1 or 0; pass approved false to get a device the server
            // should refuse.
            TestDatabase.Execute("INSERT INTO penchartdevice (id, userid, devicemanufacturer, devicename, isapproved) VALUES (@deviceId, @userId, 'Maker', 'Tablet', @approved)",
                new { deviceId, userId, approved = approved ? 1 : 0 });
            return (userId, deviceId);
        }

        /// <summary>
        /// A token as the sign-in routes issue it.
        /// </summary>
        public static string Token(ItemType itemType, string userId, string deviceId) => TokenUtil.GetToken(itemType, userId, deviceId);

        /// <summary>
        /// The client is disposed first; the process is killed only if still running, and it is
        /// waited for so its files are released before the folder is deleted.
        /// </summary>
        public void Dispose()
        {
            Client.Dispose();
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Copies the whole tree under from, keeping relative paths. For example with from "/r/bin"
        /// the file "/r/bin/a/b.dll" goes to to/a/b.dll; the +1 skips the separator, so from must
        /// not end with one.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            // The netsh stub and the setup program, if present, are marked executable so they can
            // be run from the copy.
            foreach (var program in new[] { Path.Combine(to, "stubs", "netsh", "netsh"), Path.Combine(to, "MicrosoftEdgeWebview2Setup.exe") })
            {
                if (File.Exists(program)) Process.Start("chmod", $"+x \"{program}\"").WaitForExit();
            }
        }

        /// <summary>
        /// Binding port 0 lets the system pick a free loopback port, which is released at once for
        /// the server to take.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public class Reply
        {
            public int Status { get; set; }
            public JToken Json { get; set; }
            public string Text { get; set; }
            public HttpResponseMessage Response { get; set; }
        }
    }

    /// <summary>
    /// xunit creates one ServerFixture for all classes in this collection and disposes it after the
    /// last of them.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    [Collection("Server")]
    public class StartTests
    {
        private readonly ServerFixture server;

        public StartTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Checks that the index page is served as HTML, that an empty sign-in body yields a 400
        /// with a matching errorCode, and that a protected route without a token yields 401.
        /// </summary>
        [Fact]
        public async Task ServesTheIndexPageAndTheControllersErrors()
        {
            var index = await server.Send(HttpMethod.Get, "/");
            Assert.Equal(200, index.Status);
            Assert.Contains("<html", index.Text, StringComparison.OrdinalIgnoreCase);

            var signIn = await server.Send(HttpMethod.Post, "/api/consent/signin", "{}");
            Assert.Equal(400, signIn.Status);
            Assert.Equal(400, (int) signIn.Json["errorCode"]);

            var noToken = await server.Send(HttpMethod.Get, "/api/consent/pc");
            Assert.Equal(401, noToken.Status);
        }
    }
}
