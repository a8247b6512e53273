/*
 * Starts one private copy of the web site for a test run and gives tests two ways to work with it:
 * Browser sends HTTP requests the way a form-posting browser would, and Site reads the database
 * and the delivered mail directly. The Site constructor copies web/ without its .db files into a
 * fresh temp folder, picks a free loopback port, starts run.sh on that folder and port, and polls
 * book.aspx until the site answers. Browser keeps the body, final URL and status of each response.
 * Post rebuilds the form from that last body, so a Get of the page must come before any Post to
 * it. xUnit hands the same Site to every class in the "site" collection and disposes it once at
 * the end.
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

// One site for the whole run: built, then started by run.sh on a fresh copy of web/ with a fresh
// database and ports of its own.
public sealed class Site : IDisposable
{
    /// <summary>
    /// Worked out once per process. Every path to run.sh and web/ is built from it.
    /// </summary>
    public static readonly string Root = FindRoot();
    /// <summary>
    /// The copied web/ folder that the site serves. Tests drop picture files into its up/ folder,
    /// and Sql opens the database under its App_Data folder.
    /// </summary>
    public readonly string Folder;
    public readonly string BaseUrl;
    /// <summary>
    /// Named after the port and kept beside the copied web/, so two sites running at the same time
    /// never share a maildir.
    /// </summary>
    public readonly string Maildir;
    private readonly Process process;

    public Site()
    {
        var work = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
        Folder = Path.Combine(work, "web");
        // Copy leaves out every .db file, so the site starts without the repository's database
        // file.
        Copy(Path.Combine(Root, "web"), Folder);
        // The port is chosen before launch so that both BaseUrl and Maildir can be built from it.
        int port = FreePort();
        BaseUrl = "http://127.0.0.1:" + port + "/";
        Maildir = Path.Combine(work, "run-" + port, "maildir");
        // run.sh receives the folder and the port as its two arguments. The Process is kept so
        // that Dispose can end it.
        process = Process.Start(new ProcessStartInfo("bash", new[] { Path.Combine(Root, "run.sh"), Folder, port.ToString() }));
        var client = new HttpClient();
        // Polls every half second for up to five minutes. Because of .Result, a refused connection
        // arrives as an AggregateException and is treated as "not ready yet".
        for (var end = DateTime.Now.AddMinutes(5); ; Thread.Sleep(500))
        {
            try
            {
                if (client.GetAsync(BaseUrl + "book.aspx").Result.IsSuccessStatusCode) break;
            }
            catch (AggregateException) { }
            // Also gives up at once if run.sh has already exited, instead of waiting out the full
            // five minutes.
            if (DateTime.Now > end || process.HasExited) throw new Exception("The site did not start.");
        }
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree, so whatever run.sh started stops along with
        // bash.
        process.Kill(true);
    }

    // Runs SQL on the site's database through Debian's sqlite3 and returns what it prints.
    public string Sql(string sql)
    {
        // sqlite3 joins the columns of a row with "|" and prints each row on its own line, which
        // is why tests compare against strings such as "pw1|...".
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Folder, "App_Data", "hyxx.db"), sql }) { RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // Trim removes the final newline. A query with no rows therefore returns "", and a single
        // value can be compared directly.
        return output.Trim();
    }

    // The mails that arrived, as raw text.
    public string[] Mails()
    {
        // Only the new/ subfolder is read. It may not exist before the first mail arrives, in
        // which case an empty array is returned.
        var folder = Path.Combine(Maildir, "new");
        return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToArray() : new string[0];
    }

    private static string FindRoot()
    {
        // Starting from the folder of the test binaries, climbs one parent at a time until it
        // reaches a folder that holds run.sh.
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        // .db files are skipped at every level of the recursion, App_Data included.
        foreach (var file in Directory.GetFiles(from).Where(f => !f.EndsWith(".db")))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (var dir in Directory.GetDirectories(from))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    private static int FreePort()
    {
        // Port 0 lets the system choose an unused port. The listener is stopped straight away so
        // that run.sh can bind the same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/// <summary>
/// Every class marked [Collection("site")] receives this single Site through its constructor, and
/// xUnit does not run those classes in parallel with one another.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// A visitor: keeps cookies and the last page, and posts its form back as a browser does.
public class Browser
{
    private readonly Site site;
    /// <summary>
    /// The cookie container carries the session from one request to the next. Redirects are
    /// followed, so Url ends up as the address after the last redirect.
    /// </summary>
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
    /// <summary>
    /// Page, Url and Status are overwritten by every Send. They are public so a test can copy them
    /// into a second Browser.
    /// </summary>
    public string Page;
    public Uri Url;
    public HttpStatusCode Status;

    public Browser(Site site)
    {
        this.site = site;
    }

    // via: a Via header, as a proxy adds.
    public string Get(string path, string via = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, site.BaseUrl + path);
        if (via != null) request.Headers.Add("Via", via);
        return Send(request);
    }

    // Registers a new user through user/zhuce.aspx; the session stays signed in as that user.
    public string Register(string name)
    {
        Get("user/zhuce.aspx");
        // TextBox5 gets the text of Label1 from the registration page just fetched, so the code
        // shown on that page is sent back.
        return Post("Button1", new() { ["TextBox1"] = name, ["TextBox2"] = "pw1", ["TextBox3"] = "pw1", ["TextBox4"] = name + "@example.com", ["TextBox5"] = Text("Label1") });
    }

    // Signs the seeded admin in through admin/dl.aspx.
    public string SignInAdmin(string password = "admin888")
    {
        Get("admin/dl.aspx");
        return Post("Button1", new() { ["TextBox1"] = "admin", ["TextBox2"] = password, ["TextBox3"] = Text("Label1") });
    }

    // Posts the last page's form: its hidden fields, text boxes, checked boxes and selected options,
    // with the given fields over them, and the clicked button's name (or an __EVENTTARGET for a postback).
    public string Post(string button, Dictionary<string, string> fields = null, string fileField = null, string fileName = null, byte[] file = null)
    {
        var form = Fields(Page);
        foreach (var pair in fields ?? new Dictionary<string, string>()) form[pair.Key] = pair.Value;
        // A name starting with "$" imitates an auto-postback from a control such as a drop-down
        // list or link button. Any other name is sent as the clicked submit button, together with
        // that button's own value.
        if (button.StartsWith("$")) form["__EVENTTARGET"] = button.Substring(1);
        else form[button] = Value(Regex.Match(Page, "<input type=\"submit\" name=\"" + Regex.Escape(button) + "\"[^>]*").Value) ?? "";
        var content = new MultipartFormDataContent();
        // The form always goes as multipart/form-data, even when no file is attached.
        foreach (var pair in form) content.Add(new StringContent(pair.Value), pair.Key);
        if (fileField != null) content.Add(new ByteArrayContent(file), fileField, fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, Url) { Content = content });
    }

    // The inner text of the element with this id.
    public string Text(string id)
    {
        // Finds the first element with that id and takes its content up to the matching closing
        // tag. For example, <span id="Label1">a&amp;b</span> gives "a&b". When no such element
        // exists it returns null.
        var m = Regex.Match(Page, "<(\\w+)[^>]* id=\"" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Value) : null;
    }

    private string Send(HttpRequestMessage request)
    {
        var response = client.SendAsync(request).Result;
        // After redirects, response.RequestMessage is the last request sent, so Url holds the
        // final address.
        Url = response.RequestMessage.RequestUri;
        Status = response.StatusCode;
        Page = response.Content.ReadAsStringAsync().Result;
        return Page;
    }

    private static Dictionary<string, string> Fields(string page)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
        {
            string type = Attr(input.Value, "type"), name = Attr(input.Value, "name");
            // Submit buttons are left out so that only the clicked one is sent. File inputs are
            // left out because a file travels as its own part.
            if (name == null || type == "submit" || type == "file") continue;
            // Unchecked boxes and radio buttons are omitted, just as a browser omits them.
            if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked=\"checked\"")) continue;
            // A checked checkbox with no value attribute submits "on", the browser default.
            form[name] = Value(input.Value) ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match area in Regex.Matches(page, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (Match select in Regex.Matches(page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>").Select(o => o.Value).ToList();
            // The selected option is used, or the first option when none is marked, which is what
            // a browser submits.
            var chosen = options.FirstOrDefault(o => o.Contains("selected=\"selected\"")) ?? options.FirstOrDefault();
            if (chosen != null) form[select.Groups[1].Value] = Value(chosen);
        }
        return form;
    }

    private static string Value(string tag)
    {
        return Attr(tag, "value");
    }

    private static string Attr(string tag, string name)
    {
        // The attribute must follow a space and be double-quoted. The leading space keeps a search
        // for "name" from matching "username=".
        var m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
