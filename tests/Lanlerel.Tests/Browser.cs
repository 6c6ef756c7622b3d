// A cookie-keeping HTTP client that posts a Web Forms page back as a browser would.
using System.Net;
using System.Text.RegularExpressions;

namespace Lanlerel.Tests;

/// <summary>
/// Keeps one cookie session across requests, so a test acts as one visitor and a new Browser acts
/// as a new one.
/// </summary>
public sealed class Browser
{
    readonly HttpClient http;
    readonly HttpClientHandler handler;
    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }
    public HttpStatusCode Status { get; private set; }

    public Browser(string baseUrl)
    {
        // AllowAutoRedirect lets Url end up at the page that was actually shown after a postback
        // that redirects.
        handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
        http = new HttpClient(handler) { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromSeconds(60) };
        // The site shows the visitor's browser and system read from this agent string, and the
        // online-count test expects "Linux x86_64" for both.
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/156.0 Safari/537.36");
    }

    /// A name unique to one test: the prefix and eight hex digits.
    public static string New(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// Form fields from name, value pairs.
    public static Dictionary<string, string> F(params string[] kv)
    {
        var d = new Dictionary<string, string>();
        // Pairs are read two at a time. An odd count throws on the last key, and a repeated key
        // keeps its later value.
        for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        return d;
    }

    public async Task<string> Get(string path)
    {
        return await Send(new HttpRequestMessage(HttpMethod.Get, path));
    }

    /// Without redirects followed: the response's Location (or null).
    public async Task<string> RedirectOf(string path)
    {
        // The AllowAutoRedirect choice belongs to the handler, so a second client is built on the
        // same cookie container to keep the session.
        using var h = new HttpClientHandler { CookieContainer = handler.CookieContainer, AllowAutoRedirect = false };
        using var c = new HttpClient(h) { BaseAddress = http.BaseAddress };
        var r = await c.GetAsync(path);
        return r.Headers.Location?.ToString();
    }

    /// Posts the current page's form back: its hidden, text, checked and selected fields, then the given ones
    /// (a button's name with its value, "name.x"/"name.y" for an image button, or an input's new value);
    /// eventTarget for a LinkButton's __doPostBack. A field given as null is left out.
    public async Task<string> PostBack(IDictionary<string, string> fields, string eventTarget = null, string eventArgument = "")
    {
        var form = CurrentFields();
        // Set before the given fields so that a caller can still override either of them.
        if (eventTarget != null) { form["__EVENTTARGET"] = eventTarget; form["__EVENTARGUMENT"] = eventArgument; }
        foreach (var f in fields)
            if (f.Value == null) form.Remove(f.Key); else form[f.Key] = f.Value;
        // Only the first form's action is read. A missing or empty action posts back to the
        // current Url.
        var action = Regex.Match(Html, @"<form[^>]*action=""([^""]*)""", RegexOptions.IgnoreCase).Groups[1].Value;
        // The action is HTML-encoded in the markup, so "&amp;" must become "&" before it is
        // resolved.
        var target = action == "" ? Url : new Uri(Url, WebUtility.HtmlDecode(action));
        return await Send(new HttpRequestMessage(HttpMethod.Post, target) { Content = new FormUrlEncodedContent(form) });
    }

    Dictionary<string, string> CurrentFields()
    {
        var form = new Dictionary<string, string>();
        // Quoted attribute values may hold ">" without ending the tag.
        foreach (Match m in Regex.Matches(Html, @"<input\b(?:[^>""']|""[^""]*""|'[^']*')*>", RegexOptions.IgnoreCase))
        {
            string tag = m.Value, name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLowerInvariant();
            // Buttons are left out because a browser sends only the clicked one, and the caller
            // adds that one.
            if (name == null || type is "submit" or "image" or "button" or "reset") continue;
            // Unchecked boxes and radios send nothing.
            if ((type is "radio" or "checkbox") && !Regex.IsMatch(tag, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
            // A checked box with no value sends "on". Among radios sharing a name, the last
            // checked one wins.
            form[name] = Attr(tag, "value") ?? (type is "radio" or "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            if (Attr(m.Groups[1].Value, "name") is string n) form[n] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\n'));
        foreach (Match m in Regex.Matches(Html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            var n = Attr(m.Groups[1].Value, "name");
            var opts = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase);
            // With no option marked selected, the first one is sent, as a browser does. A select
            // with no options is left out.
            var sel = opts.FirstOrDefault(o => Regex.IsMatch(o.Value, @"\bselected\b", RegexOptions.IgnoreCase)) ?? opts.FirstOrDefault();
            if (n != null && sel != null) form[n] = Attr(sel.Value, "value") ?? "";
        }
        return form;
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        // Group 2 holds a double-quoted value and group 3 a single-quoted one. An unquoted value
        // or a missing attribute gives null.
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success && m.Groups[1].Value.StartsWith("\"") ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }

    /// The text of the element with this id (a Label's span, say), tags stripped.
    public string TextOf(string id)
    {
        // The \1 backreference makes the text run to the first closing tag of the element's own
        // name. Gives null when no element has the id.
        var m = Regex.Match(Html, @"<(\w+)[^>]*\bid=""" + Regex.Escape(id) + @"""[^>]*>(.*?)</\1>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", "")).Trim() : null;
    }

    /// Sends the request with the current page as its Referer, as a browser does, and reads the answer.
    async Task<string> Send(HttpRequestMessage request)
    {
        // This is null on the first request, so that request has no Referer. The error page's back
        // button relies on it.
        request.Headers.Referrer = Url;
        var r = await http.SendAsync(request);
        Status = r.StatusCode;
        // This is the address after any redirects, so later postbacks go to the page that was
        // shown.
        Url = r.RequestMessage.RequestUri;
        Html = await r.Content.ReadAsStringAsync();
        return Html;
    }
}
