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
        public static readonly string Root = FindRoot();
        public const string Url = "http://127.0.0.1:8080/";
        private readonly Process _process;

        public Site()
        {
            _process = Process.Start(new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
            _process.StandardOutput.ReadToEndAsync();
            using HttpClient client = new HttpClient();
            for (DateTime end = DateTime.Now.AddMinutes(4); ; Thread.Sleep(1000))
            {
                try
                {
                    if (client.GetAsync(Url + "webAdmin/WebLogging.aspx").Result.StatusCode == HttpStatusCode.OK) return;
                }
                catch (AggregateException) when (DateTime.Now < end && !_process.HasExited) { }
                if (DateTime.Now >= end || _process.HasExited) throw new Exception("the site did not start");
            }
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            _process.WaitForExit(20000);
        }

        private static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    public record Upload(string FileName, byte[] Bytes);

    /// <summary>A visitor's browser: a cookie container, and forms posted back with their hidden state.</summary>
    public class Browser
    {
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url), Timeout = TimeSpan.FromMinutes(3) };
        public string Html { get; private set; }
        public string Location { get; private set; }

        public static string Unique(string title) => title + Guid.NewGuid().ToString("N").Substring(0, 8);

        public static async Task<Browser> Admin()
        {
            Browser browser = new Browser();
            await browser.Post("webAdmin/WebLogging.aspx", ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            return browser;
        }

        public async Task<string> Get(string path) => await Send(new HttpRequestMessage(HttpMethod.Get, path));

        /// <summary>Opens the page, then posts its form back with the given fields (an Upload value is a file).</summary>
        public async Task<string> Post(string path, params (string Name, object Value)[] fields)
        {
            string html = await Get(path);
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (Match hidden in Regex.Matches(html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                if (!fields.Any(f => f.Name == hidden.Groups[1].Value)) form.Add(new StringContent(WebUtility.HtmlDecode(hidden.Groups[2].Value)), hidden.Groups[1].Value);
            }
            foreach ((string name, object value) in fields)
            {
                if (value is Upload upload) form.Add(new ByteArrayContent(upload.Bytes), name, upload.FileName);
                else form.Add(new StringContent(value.ToString()), name);
            }
            return await Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = form });
        }

        /// <summary>Posts back a hidden link button, as the row links do after setting the hidden id.</summary>
        public Task<string> PostBack(string path, string target, params (string Name, object Value)[] fields) =>
            Post(path, fields.Append(("__EVENTTARGET", target)).Append(("__EVENTARGUMENT", "")).ToArray());

        public IEnumerable<string> Alerts => Regex.Matches(Html, @"alert\('([^']*)'\)").Select(m => m.Groups[1].Value);
        public string Redirect => Regex.Match(Html, @"window\.location\.href='([^']*)'").Groups[1].Value;

        private async Task<string> Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = await _client.SendAsync(request);
            Location = response.RequestMessage.RequestUri.PathAndQuery;
            Html = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, request.RequestUri + ": " + response.StatusCode + Html);
            return Html;
        }

        public static int IdOf(string html, string pattern) => int.Parse(Regex.Match(html, pattern).Groups[1].Value);
    }
}
