/*
 * Runs the site as an outside process and drives it over HTTP the way a browser would. Site is the
 * shared collection fixture: it runs start.sh from the repository root, polls the admin login page
 * until it answers, and stops the process when disposed. Each Browser keeps its own cookies, so a
 * login lasts across its calls. Post replays a page's scraped form fields with overrides as
 * multipart data. The helpers that create rows submit admin or feedback forms and then read the
 * new id back from a list page by regex.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Portal.Tests
{
    /// <summary>Starts the site with the README's start script and stops it by its process id.</summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Computed once: the nearest folder above the test output directory that holds start.sh.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Every Browser resolves its relative paths against this base address, and the startup
        /// poll also waits here.
        /// </summary>
        public const string Url = "http://127.0.0.1:8080/";
        private readonly Process _process;

        public Site()
        {
            // Standard output is redirected and then drained on the next line without awaiting, so
            // that a full pipe cannot block the script.
            _process = Process.Start(new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
            _process.StandardOutput.ReadToEndAsync();
            using HttpClient client = new HttpClient();
            // Polls once a second for up to four minutes. A refused connection surfaces from
            // .Result as an AggregateException, which is swallowed only while time remains and the
            // process is alive.
            for (DateTime end = DateTime.Now.AddMinutes(4); ; Thread.Sleep(1000))
            {
                try
                {
                    // Any status other than OK falls through to the timeout check and then another
                    // one-second wait.
                    if (client.GetAsync(Url + "webAdmin/WebLogging.aspx").Result.StatusCode == HttpStatusCode.OK) return;
                }
                catch (AggregateException) when (DateTime.Now < end && !_process.HasExited) { }
                // Reached after a non-OK answer or a swallowed failure. An exception raised once
                // the deadline has passed or the process has exited escapes the filter instead.
                if (DateTime.Now >= end || _process.HasExited) throw new Exception("the site did not start");
            }
        }

        public void Dispose()
        {
            // Sends SIGTERM with the kill command and waits for kill itself to finish. It then
            // gives the script up to twenty seconds to exit, without checking whether it did.
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            _process.WaitForExit(20000);
        }

        private static string FindRoot()
        {
            // Walks upward one directory at a time. If no start.sh is found, GetDirectoryName
            // eventually returns null and Path.Combine throws.
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>
    /// xUnit creates one Site for every class marked [Collection("site")] and disposes it after the
    /// last of them.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>
    /// As a Post field value, an Upload becomes a file part rather than a text field.
    /// </summary>
    public record Upload(string FileName, byte[] Bytes);

    /// <summary>A visitor's browser: a cookie container, and forms posted back with their hidden state.</summary>
    public class Browser
    {
        /// <summary>
        /// Each instance has its own cookie container, so sessions never mix. The default handler
        /// follows redirects, and the long timeout covers slow pages.
        /// </summary>
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url), Timeout = TimeSpan.FromMinutes(3) };
        /// <summary>
        /// Html is the body of the last response and feeds Alerts and Redirect. Location is the
        /// path and query of the request as it ended after any redirects.
        /// </summary>
        public string Html { get; private set; }
        public string Location { get; private set; }

        /// <summary>
        /// Appends the first eight hex digits of a new Guid, and NewVideo relies on exactly those
        /// eight trailing characters.
        /// </summary>
        public static string Unique(string title) => title + Guid.NewGuid().ToString("N").Substring(0, 8);

        public static async Task<Browser> Admin()
        {
            Browser browser = new Browser();
            // The login cookie stays in this browser's container, so later admin pages work.
            await browser.Post("webAdmin/WebLogging.aspx", ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            return browser;
        }

        public async Task<string> Get(string path) => await Send(new HttpRequestMessage(HttpMethod.Get, path));

        /// <summary>Opens the page, then posts its form back as a browser does: the inputs' values, changed by the
        /// given fields (an Upload value is a file, a null value leaves the field out).</summary>
        public async Task<string> Post(string path, params (string Name, object Value)[] fields)
        {
            // The page is fetched first so that hidden state and the current values of its fields
            // are part of the post.
            string html = await Get(path);
            var values = new Dictionary<string, object>();
            foreach (Match input in Regex.Matches(html, "<input ([^>]*)>"))
            {
                string attributes = input.Groups[1].Value, type = Attribute(attributes, "type"), name = Attribute(attributes, "name");
                // Like a browser, this leaves out buttons (the caller adds the one clicked), file
                // inputs, disabled inputs and unchecked checkboxes.
                if (name == null || type is "submit" or "image" or "file" || attributes.Contains("disabled=") || (type == "checkbox" && !attributes.Contains("checked="))) continue;
                // A checkbox with no value attribute posts "on", and any other input with no value
                // posts an empty string. A repeated name keeps the last value.
                values[name] = Attribute(attributes, "value") ?? (type == "checkbox" ? "on" : "");
            }
            // The one newline right after the opening tag is dropped, as HTML parsing does, and
            // the content is HTML-decoded.
            foreach (Match area in Regex.Matches(html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline))
            {
                values[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
            }
            // Overrides are applied after scraping, so a null removes a field even when the page
            // had it, for example a checked box.
            foreach ((string name, object value) in fields)
            {
                if (value == null) values.Remove(name); else values[name] = value;
            }
            // The form is always multipart, even when no file is attached.
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach ((string name, object value) in values)
            {
                if (value is Upload upload) form.Add(new ByteArrayContent(upload.Bytes), name, upload.FileName);
                else form.Add(new StringContent(value.ToString()), name);
            }
            return await Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = form });
        }

        private static string Attribute(string attributes, string name)
        {
            // The lookbehind stops "type" from matching inside attributes such as "data-type=".
            // Only double-quoted values are recognised.
            Match match = Regex.Match(attributes, "(?<![-\\w])" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>Posts back a hidden link button, as the row links do after setting the hidden id.</summary>
        public Task<string> PostBack(string path, string target, params (string Name, object Value)[] fields) =>
            Post(path, fields.Append(("__EVENTTARGET", target)).Append(("__EVENTARGUMENT", "")).ToArray());

        public IEnumerable<string> Alerts => Regex.Matches(Html, @"alert\('([^']*)'\)").Select(m => m.Groups[1].Value);
        /// <summary>
        /// Empty when the page has no script redirect, because a failed match yields an empty
        /// group.
        /// </summary>
        public string Redirect => Regex.Match(Html, @"window\.location\.href='([^']*)'").Groups[1].Value;

        private async Task<string> Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = await _client.SendAsync(request);
            // After redirects, RequestMessage holds the final request, so this is the page that
            // was actually returned.
            Location = response.RequestMessage.RequestUri.PathAndQuery;
            Html = await response.Content.ReadAsStringAsync();
            // Html is stored before the check, so a failed status shows the body in the assertion
            // message.
            Assert.True(response.IsSuccessStatusCode, request.RequestUri + ": " + response.StatusCode + Html);
            return Html;
        }

        /// <summary>
        /// Throws FormatException when the pattern does not match, because the failed group gives
        /// an empty string.
        /// </summary>
        public static int IdOf(string html, string pattern) => int.Parse(Regex.Match(html, pattern).Groups[1].Value);

        public static readonly Upload Picture = new Upload("pic.png", new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
        public static readonly Upload Text = new Upload("pic.txt", new byte[] { 1, 2, 3 });

        /// <summary>Adds a sub-column through webadminTypeAdd and returns its id from the column tree.</summary>
        public async Task<int> NewColumn(int parent, string name)
        {
            // The new column goes under the given parent with a picture attached, and its id is
            // then read from the tree page that the code fetches.
            await Post("webAdmin/webadminTypeAdd.aspx?id=" + parent, ("titlename", name), ("cn_date", "2026-12-01"), ("fuFile", Picture), ("btAdd", "保存"));
            Assert.Contains("保存成功！", Alerts);
            return IdOf(await Get("webAdmin/webadmin.aspx?id=1"), "webadmin.aspx\\?id=(\\d+)\">" + name + "<");
        }

        /// <summary>Adds an article through webadminAdd and returns its id from the column's public list.</summary>
        public async Task<int> NewArticle(int column, int parent, string title, string date = null)
        {
            await Post($"webAdmin/webadminAdd.aspx?id={column}&fatid={parent}", ("titlename", title), ("cn_date", date ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), ("ContentEditor$Editor1", "<p>正文" + title + "</p>"), ("btAdd", "保存"));
            // Success here is a script redirect to the column's admin page rather than an alert.
            Assert.Equal("webadmin.aspx?id=" + column, Redirect);
            // The search covers only the first page of the list, so the article must appear there.
            return IdOf(await Get("BelranexXinWenList.aspx?id=" + column), "BelranexXinWenInfo.aspx\\?id=(\\d+)&amp;typeid=" + column + "\">" + title + "<");
        }

        /// <summary>Adds a video through webadminAdd and returns its id from the public video list.</summary>
        public async Task<int> NewVideo(int column, string title, bool shown, DateTime date)
        {
            // The last eight characters of a Unique title are its Guid suffix, which makes the
            // file name unique and traceable.
            string file = title.Substring(title.Length - 8) + ".wmv";
            var fields = new List<(string, object)> { ("titlename", title), ("cn_date", date.ToString("yyyy-MM-dd HH:mm:ss")), ("zuozeName", "作者"), ("FileUpload1", new Upload(file, new byte[] { 1, 2, 3 })), ("btAdd", "保存") };
            // When shown is false, the checkbox keeps whatever state the scraped form gave it.
            if (shown) fields.Add(("ckbutisok", "on"));
            await Post($"webAdmin/webadminAdd.aspx?id={column}&fatid=9", fields.ToArray());
            Assert.Contains("保存成功！", Alerts);
            return IdOf(await Get("BelranexFzspList.aspx"), "VideoInfoPage.aspx\\?id=(\\d+)\">" + title + "<");
        }

        /// <summary>Leaves a message on the feedback page and returns its id from the message board.</summary>
        public async Task<int> LeaveMessage(string title)
        {
            // Every field is filled, including email, so the form's required-field alerts do not
            // fire.
            await Post("FeedbackPage.aspx", ("SubjectBox", title), ("txtnenong", "留言内容" + title), ("txtname", "访客"), ("txtemail", "a@b.c"), ("txtdianhuan", "123"), ("ImageButton1.x", "1"), ("ImageButton1.y", "1"));
            Assert.Contains("保存成功。", Alerts);
            // After saving, the page's script sends the visitor to the message board, where the id
            // is read next.
            Assert.Equal("BelranexFldyList.aspx", Redirect);
            return IdOf(await Get("BelranexFldyList.aspx"), "BelranexFldyInfo.aspx\\?id=(\\d+)\">" + title + "<");
        }
    }
}
