/*
 * Test fixture that launches the site through run.sh with a fresh database file path in DB, waits
 * until the menu page answers, then sends HTTP requests for the tests. Redirects are returned as
 * they are instead of followed, and the cookie is set by hand, so each Page keeps the status and
 * Location the server gave. Post rebuilds a postback from the previous page's hidden fields.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

public record Page(string Path, HttpStatusCode Status, string Location, string Html);

// Starts the site with run.sh on a fresh database and drives it over HTTP as a browser does.
public sealed class Site : IDisposable
{
    readonly Process host;
    readonly HttpClient http = new(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    public Site()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "run.sh"))) root = Path.GetDirectoryName(root);
        var start = new ProcessStartInfo("bash", "run.sh") { WorkingDirectory = root };
        start.Environment["DB"] = Path.Combine(Path.GetTempPath(), $"PowerInfoBank-{Guid.NewGuid():N}.db");
        host = Process.Start(start);
        // Polls every half second for up to three minutes, ignoring refused connections while the
        // server starts; on timeout the host is killed before throwing.
        for (var until = DateTime.Now.AddMinutes(3); DateTime.Now < until; Thread.Sleep(500))
        {
            try
            {
                if (Get("MenuPage2.aspx").Status == HttpStatusCode.OK) return;
            }
            catch (HttpRequestException) { }
        }
        Dispose();
        throw new TimeoutException("the site did not start");
    }

    public Page Get(string path, bool signedIn = true) => Send(new HttpRequestMessage(HttpMethod.Get, path), signedIn);

    // posts the page's form back: its hidden fields, with the fields given
    public Page Post(Page page, params (string Name, string Value)[] fields)
    {
        // Only hidden inputs whose attributes come in the order type, name, id, value are picked
        // up; values are HTML-decoded because the form encoder encodes them again.
        var form = Regex.Matches(page.Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // Given fields overwrite hidden ones and each other in order, so a later duplicate name
        // wins.
        foreach (var (name, value) in fields) form[name] = value;
        return Send(new HttpRequestMessage(HttpMethod.Post, page.Path) { Content = new FormUrlEncodedContent(form) }, true);
    }

    Page Send(HttpRequestMessage request, bool signedIn)
    {
        // The uid cookie stands for a signed-in user; without it the pages redirect to the error
        // page.
        if (signedIn) request.Headers.Add("Cookie", "uid=1");
        using var response = http.Send(request);
        var html = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
        return new Page(request.RequestUri.OriginalString, response.StatusCode, response.Headers.Location?.OriginalString, html);
    }

    public void Dispose()
    {
        host.Kill(true);
        host.WaitForExit();
        http.Dispose();
    }
}
