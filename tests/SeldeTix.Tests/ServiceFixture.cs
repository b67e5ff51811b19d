/*
 * Runs the site as a separate process shared by one test class: it finds the folder holding
 * start.sh, starts the script on a free loopback port with a data file in a new temp folder, and
 * polls until the service answers. Get and Post send requests to the .asmx base address and decode
 * the answers to text, which Json then parses. Dispose stops the process and removes the temp
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SeldeTix.Tests
{
    /// <summary>
    /// Starts ./start.sh on a new data file and a free port, and stops it by its process id.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public string Root { get; }
        public string Site => Path.Combine(Root, "src");
        readonly string baseUrl;
        readonly string dataDir = Directory.CreateTempSubdirectory("seldetix-").FullName;
        readonly Process service;
        readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(60) };

        public ServiceFixture()
        {
            // Makes code-page encodings such as GB2312 available to Encoding.GetEncoding, which
            // Text falls back on.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Root = AppContext.BaseDirectory;
            // Climbs from the test output folder one parent at a time until start.sh is found;
            // Site is the src folder under it.
            while (!File.Exists(Path.Combine(Root, "start.sh")))
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            // Binding port 0 lets the OS pick a free port, which is released at once so the
            // service can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            baseUrl = $"http://127.0.0.1:{port}/TelvovikWebSel.asmx/";
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { WorkingDirectory = Root };
            start.Environment["PORT"] = port.ToString();
            start.Environment["DATA_FILE"] = Path.Combine(dataDir, "site.db");
            service = Process.Start(start);
            var deadline = DateTime.UtcNow.AddMinutes(3);
            while (true)
            {
                try
                {
                    // An unknown type answers plain text, not JSON, so seeing that text shows the
                    // service is up; .Result wraps connection errors in AggregateException, which
                    // the catch treats as not ready yet.
                    if (Get("TelvovikAllSel?type=Nothing").Result == "接口传入无效！")
                        return;
                }
                catch (AggregateException) { }
                if (service.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("start.sh did not serve " + baseUrl);
                Thread.Sleep(500);
            }
        }

        public async Task<string> Get(string query) => await Text(await client.GetAsync(baseUrl + query));

        public async Task<string> Post(string method, HttpContent content) => await Text(await client.PostAsync(baseUrl + method, content));

        public Task<string> Post(string method, params (string, string)[] form)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (var (name, value) in form)
                pairs.Add(new KeyValuePair<string, string>(name, value));
            return Post(method, new FormUrlEncodedContent(pairs));
        }

        /// <summary>The JSON value that an answer starts with.</summary>
        public static JsonElement Json(string text)
        {
            // ParseValue reads one value and stops, so text after the first JSON value is not
            // parsed.
            var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(text));
            return JsonDocument.ParseValue(ref reader).RootElement;
        }

        /// <summary>Answers are GB2312 or UTF-8; the charset is named only on some.</summary>
        static async Task<string> Text(HttpResponseMessage response)
        {
            byte[] body = await response.Content.ReadAsByteArrayAsync();
            // A charset named in Content-Type wins; otherwise strict UTF-8 is tried, and its
            // invalid bytes throw and send decoding to GB2312.
            string charset = response.Content.Headers.ContentType?.CharSet;
            if (charset != null)
                return Encoding.GetEncoding(charset).GetString(body);
            try
            {
                return new UTF8Encoding(false, true).GetString(body);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding("GB2312").GetString(body);
            }
        }

        public void Dispose()
        {
            // Sends SIGTERM to the bash process by its id, then waits up to 20 seconds for it to
            // exit before deleting the data folder.
            Process.Start("kill", "-TERM " + service.Id).WaitForExit();
            service.WaitForExit(20000);
            Directory.Delete(dataDir, true);
        }
    }
}
