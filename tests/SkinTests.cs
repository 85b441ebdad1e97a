/*
 * Checks the Unique skin end to end against one shared host. Fetching the page shows which header
 * elements render, with cookies choosing a preview. Posting to the skin's Ajax handler rewrites
 * the header template, the LESS variables file and the custom CSS. Save signs in as admin through
 * Login.aspx first unless told not to, and a rejected save must answer an empty body and leave all
 * three files exactly as before.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Galbenex.Unique.Tests;

/// <summary>
/// IClassFixture makes xUnit build one Site for every test in this class and dispose it after the
/// last.
/// </summary>
public class SkinTests(Site site) : IClassFixture<Site>
{
    private const string SaveUrl = "Portals/_default/Skins/Unique/Handlers/Ajax.ashx";

    private string[] ShownHeaders(string? cookies = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "");
        if (cookies != null)
            request.Headers.Add("Cookie", cookies);
        var page = site.Client.Send(request).Content.ReadAsStringAsync().Result;
        // Requiring the wrapper keeps an error page from passing as a page with no header.
        Assert.Contains("<div id=\"skin_wrapper\"", page);
        return Regex.Matches(page, "class=\"header\" id=\"(\\w+)\"").Select(m => m.Groups[1].Value).ToArray();
    }

    private string Save(string? settings, string css, bool asAdministrator = true)
    {
        var form = new Dictionary<string, string> { ["Action"] = "Save", ["CSS"] = css };
        if (settings != null)
            form["Settings"] = settings;
        var request = new HttpRequestMessage(HttpMethod.Post, SaveUrl) { Content = new FormUrlEncodedContent(form) };
        if (asAdministrator)
            request.Headers.Add("Cookie", SignInCookies());
        return site.Client.Send(request).Content.ReadAsStringAsync().Result;
    }

    private string SignInCookies()
    {
        var form = new Dictionary<string, string> { ["UserName"] = "admin", ["Password"] = "admin" };
        var answer = site.Client.PostAsync("Login.aspx", new FormUrlEncodedContent(form)).Result;
        // Keeps the name=value part before the first semicolon of each Set-Cookie, so "a=1;
        // path=/" and "b=2; HttpOnly" become "a=1; b=2"; GetValues throws if the login sets no
        // cookie.
        return string.Join("; ", answer.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));
    }

    /// <summary>
    /// Index 0 is the header template, 1 the LESS file, 2 the custom CSS.
    /// </summary>
    private string[] SkinFiles() =>
        new[] { "commonparts/SkinHeader.ascx", "css/skin.less.txt", "CustomStyle.css" }.Select(site.SkinFile).ToArray();

    private static string[] VisibleInTemplate(string template) =>
        Regex.Matches(template, "visible=\"true\" id=\"(\\w+)\"").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void PageShowsTheSavedHeaderAlone()
    {
        Assert.Equal(["Header1"], ShownHeaders());
    }

    [Theory]
    [InlineData("Header=4; Menu=1", "Header4")]
    [InlineData("Header=3; Menu=2", "HeaderMega3")]
    public void CookiesPickTheHeaderToPreview(string cookies, string header)
    {
        Assert.Equal([header], ShownHeaders(cookies));
    }

    [Fact]
    public void SaveWritesTheSettingsIntoTheSkinFiles()
    {
        // Header 2 with menu 2 shows HeaderMega2, and the boxed layout puts class boxed on the
        // wrapper; the second save checks that values are replaced, not added.
        Assert.Equal("Success", Save("{\"header\":2,\"menu\":\"2\",\"layout\":\"boxed\",\"color\":\"#ff0000\"}", "body{color:red}"));
        var files = SkinFiles();
        Assert.Equal(["HeaderMega2"], VisibleInTemplate(files[0]));
        Assert.Contains("commonparts/Header2.css", files[0]);
        Assert.Contains("<div id=\"skin_wrapper\" class=\"boxed\">", files[0]);
        Assert.Contains("@skinColor:#ff0000;", files[1]);
        Assert.Equal("body{color:red}", files[2]);

        Assert.Equal("Success", Save("{\"header\":3,\"menu\":\"1\",\"layout\":\"wide\",\"color\":\"#00ff00\"}", "p{margin:0}"));
        files = SkinFiles();
        Assert.Equal(["Header3"], VisibleInTemplate(files[0]));
        Assert.Contains("commonparts/Header3.css", files[0]);
        Assert.DoesNotContain("commonparts/Header2.css", files[0]);
        // The wide layout leaves the wrapper class empty.
        Assert.Contains("<div id=\"skin_wrapper\" class=\"\">", files[0]);
        Assert.Contains("@skinColor:#00ff00;", files[1]);
        Assert.Equal("p{margin:0}", files[2]);
    }

    [Fact]
    public void SaveBySomeoneNotSignedInChangesNoFile()
    {
        var before = SkinFiles();
        Assert.Equal("", Save("{\"header\":2,\"menu\":\"2\",\"layout\":\"boxed\",\"color\":\"#ff0000\"}", "body{color:red}", asAdministrator: false));
        Assert.Equal(before, SkinFiles());
    }

    [Theory]
    [InlineData(null)]
    [InlineData("not json")]
    public void SaveWithoutReadableSettingsAnswersNothingAndChangesNoFile(string? settings)
    {
        var before = SkinFiles();
        Assert.Equal("", Save(settings, "body{color:blue}"));
        Assert.Equal(before, SkinFiles());
    }
}
