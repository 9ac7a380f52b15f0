/*
 * Runs one copy of the built site per test collection. The Site constructor copies bin, Views,
 * Scripts, the schema and Global.asax into a unique temp folder, points the SMS address in
 * Web.config at a fresh port, launches start.sh, waits for the login page, seeds reference rows
 * and signs in as admin. After that, Get, Post and Sql act on that live site through the
 * cookie-carrying client or the sqlite3 tool, and Cell and Number pull figures out of returned
 * HTML. Test parallelization is off because every test shares this one process and database.
 * Dispose stops the process tree and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ret.Tests
{
    /// <summary>
    /// The built site, started with start.sh from a copy of src/Ret with its own fresh database and
    /// SMS record, on free loopback ports; a client signed in as the seeded user.
    /// </summary>
    public sealed class Site : IDisposable
    {
        public readonly string Root;
        /// <summary>
        /// The cookie container keeps the session from the sign-in in the constructor, so every
        /// later Get and Post runs as admin.
        /// </summary>
        public readonly HttpClient Client;
        private readonly Process process;

        public Site()
        {
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Back.slnx"))) repo = Path.GetDirectoryName(repo);
            Root = Path.Combine(Path.GetTempPath(), "ret-site-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(repo, "src", "Ret");
            foreach (string dir in new[] { "bin", "Views", "Scripts" }) Copy(Path.Combine(source, dir), Path.Combine(Root, dir));
            Directory.CreateDirectory(Path.Combine(Root, "App_Data"));
            File.Copy(Path.Combine(source, "App_Data", "Schema.sql"), Path.Combine(Root, "App_Data", "Schema.sql"));
            File.Copy(Path.Combine(source, "Global.asax"), Path.Combine(Root, "Global.asax"));
            int port = FreePort(), smsPort = FreePort();
            File.WriteAllText(Path.Combine(Root, "Web.config"), File.ReadAllText(Path.Combine(source, "Web.config")).Replace("127.0.0.1:8091", "127.0.0.1:" + smsPort));
            var info = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
            info.Environment["SITE"] = Root;
            info.Environment["PORT"] = port.ToString();
            info.Environment["FCGI_PORT"] = FreePort().ToString();
            process = Process.Start(info);
            // The redirected output and error streams are read asynchronously so the child process
            // is not blocked by full pipes.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:" + port), Timeout = TimeSpan.FromMinutes(3) };
            // Polls the login page once a second. The filter catches failures only while i < 120,
            // so attempt 121 lets its exception escape and the fixture fails after about two
            // minutes.
            for (int i = 0; ; i++)
            {
                try { Client.GetAsync("/Login/Index").Result.EnsureSuccessStatusCode(); break; }
                catch when (i < 120) { Thread.Sleep(1000); }
            }
            // Seeds units 1 Nos and 2 Hour and GST slabs 18% and 5%, which products and the
            // service refer to by id. Company 2 has the short code 'SC' that supply order numbers
            // use.
            Sql("insert into UnitModels values (1, 'Nos'); insert into UnitModels values (2, 'Hour');"
                + "insert into GSTSlabModels values (1, 18); insert into GSTSlabModels values (2, 5);"
                + "insert into ProductModels values (1, 'Cement bag', 1, 1, 350, 10); insert into ProductModels values (2, 'Steel rod', 1, 2, 1200, 5);"
                + "insert into ServiceModels values (1, 'Delivery', 2, 1, 500);"
                + "insert into CompanyModels values (2, 'Second Company', 'SC');");
            // TodayPayRec only appears on the dashboard, so finding it proves the sign-in
            // succeeded.
            string dashboard = Post("/Login/Index", "UserName", "admin", "Password", "admin");
            Assert.Contains("TodayPayRec", dashboard);
        }

        public string Get(string path)
        {
            return Read(Client.GetAsync(path).Result);
        }

        /// <summary>Posts a form given as name, value, name, value, ... and returns the page it ends on.</summary>
        public string Post(string path, params string[] fields)
        {
            // Even positions are names and odd positions are values; with an odd count, integer
            // division drops the last unpaired name.
            var pairs = Enumerable.Range(0, fields.Length / 2).Select(i => new KeyValuePair<string, string>(fields[2 * i], fields[2 * i + 1]));
            return Read(Client.PostAsync(path, new FormUrlEncodedContent(pairs)).Result);
        }

        public static string Read(HttpResponseMessage response)
        {
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, response.StatusCode + " " + response.RequestMessage.RequestUri + "\n" + body);
            return body;
        }

        /// <summary>Runs SQL on the site's database with sqlite3 and returns its output, trimmed.</summary>
        public string Sql(string sql)
        {
            // The database path and the SQL go in as separate arguments. sqlite3's default list
            // mode joins columns with '|' and rows with newlines, which is the shape the tests
            // compare against.
            var info = new ProcessStartInfo("sqlite3", new[] { Path.Combine(Root, "App_Data", "Ret.db"), sql }) { RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output.Trim();
            }
        }

        /// <summary>The text of the element with the given id, e.g. a dashboard figure.</summary>
        public static string Cell(string html, string id)
        {
            // Skips the rest of the element's opening tag and at most one nested opening tag, then
            // takes text up to the next '<'. For example, id="X"><b> 1,200.00</b> gives
            // "1,200.00".
            return Regex.Match(html, "id=\"" + id + "\"[^>]*>(?:<[^>]+>)?([^<]*)<").Groups[1].Value.Trim();
        }

        public static double Number(string text)
        {
            // Removes every comma, so both "1,23,456.50" and "123,456.50" parse to 123456.5.
            return double.Parse(text.Replace(",", ""), System.Globalization.CultureInfo.InvariantCulture);
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system pick an unused port, which is read back before the
            // listener is stopped.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            Client.Dispose();
            // Kill(true) ends the whole tree, because bash starts the server as child processes.
            process.Kill(true);
            process.WaitForExit();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Ties the "Site" name to one Site instance shared by every test class that carries
    /// [Collection("Site")].
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
