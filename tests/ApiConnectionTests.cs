/*
 * Provides end-to-end tests of the API connections screen against the running example site. Site,
 * shared as a class fixture, starts the site script and polls the page until it answers. The tests
 * then act as a browser, choosing the user through the cookie the host page reads, and check the
 * HTML, the portal settings XML file and the log's size. Both theories take the Providers rows,
 * and AddThis, having one box, repeats it. All tests share one settings file, so none assumes a
 * clean state.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using EvriRen.Modules.LanraVexNews;
using Xunit;

#pragma warning disable xUnit1026 // the provider rows serve both theories

/// <summary>Runs the example site (site/start) for the tests and stops it.</summary>
public class Site : IDisposable
{
    public const string Url = "http://127.0.0.1:8089/Default.aspx";
    /// <summary>
    /// The test binaries sit four folders below the repository root, which holds site/.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
    private readonly Process start = Process.Start(new ProcessStartInfo("bash", Root + "site/start") { UseShellExecute = false });

    public Site()
    {
        // Polls every half second; the 121st failure, after about a minute, is no longer caught
        // and fails the fixture.
        for (int tries = 0; ; tries++)
        {
            try
            {
                new WebClient().DownloadString(Url);
                return;
            }
            catch (WebException) when (tries < 120)
            {
                Thread.Sleep(500);
            }
        }
    }

    public void Dispose()
    {
        // Sends SIGTERM to the bash process so the start script can stop the server, then waits
        // for both the kill command and the script to exit.
        Process.Start("kill", "-TERM " + start.Id).WaitForExit();
        start.WaitForExit();
    }
}

/// <summary>The API connections screen as a browser uses it: GET the page, post a button back with the form's fields.</summary>
public class ApiConnectionTests : IClassFixture<Site>
{
    private const string Settings = "site/App_Data/LanraVexNewsPortal0.xml";
    /// <summary>
    /// Tests change this to act as another user; every later request's cookie carries it.
    /// </summary>
    private string user = "admin";

    public static readonly object[][] Providers =
    {
        new object[] { "btnSaveLinkedIn", "btnDeleteExistingLinkedIn", "The LinkedIn credentials have been saved.", "tbxLinkedInClientID", "LinkedInClientID", "li-client", "tbxLinkedInClientSecret", "LinkedInClientSecret", "li-secret" },
        new object[] { "btnSaveGoogleRecaptcha", "btnDeleteExistingGoogleRecaptcha", "The reCAPTCHA keys have been saved.", "tbxGoogleRecaptchaSiteKey", "GoogleRecaptchaSiteKey", "site-key", "tbxGoogleRecaptchaSecretKey", "GoogleRecaptchaSecretKey", "secret-key" },
        new object[] { "btnSaveAddThis", "btnDeleteExistingAddThis", "The AddThis profile ID has been saved.", "tbxAddThisProfileId", "AddThisProfileId", "Ra-4f0c", "tbxAddThisProfileId", "AddThisProfileId", "Ra-4f0c" },
        new object[] { "btnSaveTwitter", "btnDeleteExistingTwiter", "Authentication Successful. Saving. Done.", "tbConsumerKey", "TwitterConsumerKey", "example-consumer-key", "tbConsumerSecret", "TwitterConsumerSecret", "example-consumer-secret" },
        new object[] { "btnSaveFacebook", "btnDeleteExistingFacebook", "The facebook credentials are correct. The credentials have been Saved.", "tbxFacebookApiKey", "FacebookAppID", "1234567890", "tbxFacebookAppSecret", "FacebookAppSecret", "example-app-secret" },
    };

    [Fact]
    public void AdminAndHostSeeHeadingsInstructionsAndNavigation()
    {
        foreach (string name in new[] { "admin", "host" })
        {
            user = name;
            string page = Get();
            Assert.Contains("<h3>Google reCAPTCHA</h3>", page);
            Assert.Contains("redirect URL to: http://127.0.0.1/DesktopModules/LanraVexNews/SharingHandler.ashx?ud=", page);
            Assert.Contains("ctl=ApiConnection\">API connections</a>", page);
        }
    }

    [Fact]
    public void AnyOtherUserGetsTheMainPanelHidden()
    {
        user = "reader";
        string page = Get();
        Assert.DoesNotContain("tbxLinkedInClientID", page);
        Assert.DoesNotContain("ctl=ApiConnection", page);
    }

    [Fact]
    public void APairWithAHalfMissingStaysEmpty()
    {
        Post("btnSaveLinkedIn", "tbxLinkedInClientID", "li-client", "tbxLinkedInClientSecret", "li-secret");
        XDocument settings = XDocument.Load(Site.Root + Settings);
        // Blanks the secret of the pair just saved, so the page must treat the half-filled pair as
        // missing and leave the ID box empty too.
        settings.Root.Element("LinkedInClientSecret").Value = "";
        settings.Save(Site.Root + Settings);
        Assert.Equal("", Box(Get(), "tbxLinkedInClientID"));
    }

    [Theory, MemberData(nameof(Providers))]
    public void SaveStoresEncryptedAndShowsAgain(string save, string delete, string message, string box1, string field1, string value1, string box2, string field2, string value2)
    {
        Assert.Contains(message, Post(save, box1, value1, box2, value2));
        // The stored ID must differ from the typed text, so it is not kept in plain form.
        Assert.NotEqual(value1, Stored(field1));
        // For AddThis both fields are the same, so the expected Ra-4f0cRa-4f0c is the one field
        // decoded twice.
        Assert.Equal(value1 + value2, Decoded(field1) + Decoded(field2));
        string page = Get();
        Assert.Equal(value1, Box(page, box1));
        Assert.Equal(value2, Box(page, box2));
    }

    [Theory, MemberData(nameof(Providers))]
    public void DeleteClearsStoredValuesAndBoxes(string save, string delete, string message, string box1, string field1, string value1, string box2, string field2, string value2)
    {
        Post(save, box1, value1, box2, value2);
        string page = Post(delete);
        // Joining the five values checks them all at once: any stored value or box text left
        // behind makes the string non-empty.
        Assert.Equal("", Stored(field1) + Stored(field2) + Box(page, box1) + Box(page, box2) + Box(Get(), box1));
    }

    [Theory]
    [InlineData("btnSaveTwitter", "Authentication Failed.", "tbConsumerKey", "example-consumer-key", "tbConsumerSecret", "wrong", "TwitterConsumerSecret")]
    [InlineData("btnSaveFacebook", "The facebook credentials are not Valid.|Error validating client secret.", "tbxFacebookApiKey", "1234567890", "tbxFacebookAppSecret", "wrong", "FacebookAppSecret")]
    [InlineData("btnSaveAddThis", "The AddThis profile ID must start with ra-.", "tbxAddThisProfileId", "4f0c-ra-", "tbxAddThisProfileId", "4f0c-ra-", "AddThisProfileId")]
    public void RefusedSaveShowsWhyAndKeepsTheStoredValue(string save, string messages, string box1, string value1, string box2, string value2, string field)
    {
        string stored = Stored(field);
        long logged = Logged();
        string page = Post(save, box1, value1, box2, value2);
        foreach (string message in messages.Split('|'))
            Assert.Contains(message, page);
        Assert.Equal(stored, Stored(field));
        // Only the Twitter refusal is expected to add to the log; the Facebook and AddThis
        // refusals must leave its size unchanged.
        Assert.Equal(save == "btnSaveTwitter", Logged() > logged);
    }

    private WebClient Client()
    {
        WebClient client = new WebClient();
        client.Headers[HttpRequestHeader.Cookie] = "user=" + user;
        return client;
    }

    private string Get()
    {
        return Client().DownloadString(Site.Url);
    }

    /// <summary>Posts the page's inputs back with the given boxes set and the button clicked.</summary>
    private string Post(string button, params string[] boxes)
    {
        string page = Get();
        NameValueCollection form = new NameValueCollection();
        // Copies each hidden and text input with its current value, as a browser would, so the
        // page receives a normal postback.
        foreach (Match input in Regex.Matches(page, "<input type=\"(hidden|text)\"[^>]*"))
            form[Attribute(input.Value, "name")] = Attribute(input.Value, "value");
        // Posting a button's name is how the page learns which button was clicked.
        form[Name(page, button)] = "Save";
        // boxes alternates ID and value, for example tbxLinkedInClientID then li-client; each ID
        // is mapped to its full posted name.
        for (int i = 0; i < boxes.Length; i += 2)
            form[Name(page, boxes[i])] = boxes[i + 1];
        return Encoding.UTF8.GetString(Client().UploadValues(Site.Url, form));
    }

    private static string Attribute(string tag, string name)
    {
        return WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
    }

    private static string Name(string page, string id)
    {
        // Server controls post under a name ending in $ and their ID; an ID absent from the page
        // gives an empty name.
        return Regex.Match(page, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
    }

    private static string Box(string page, string id)
    {
        // Matches an input whose id ends in _ and the box ID; a box missing from the page, as for
        // the reader user, yields an empty string.
        return Attribute(Regex.Match(page, "<input[^>]*id=\"\\w+_" + id + "\"").Value, "value");
    }

    private static string Stored(string field)
    {
        string file = Site.Root + Settings;
        // A missing file or element reads as empty, so the tests compare with an empty string
        // rather than null.
        return File.Exists(file) ? (string)XDocument.Load(file).Root.Element(field) ?? "" : "";
    }

    private static string Decoded(string field)
    {
        // Decoding throws or gives other text unless the stored value was encoded with these same
        // values.
        return DataAccess.DecodeData(Stored(field), "YOUR_PASS_PHRASE", "YOUR_SALT_VALUE", "SHA1", 2, "YOUR_INIT_VECTOR", 128);
    }

    private static long Logged()
    {
        FileInfo log = new FileInfo(Site.Root + "site/App_Data/LanraVexNews.log");
        // A missing log counts as size 0, so the first logged line still shows as growth.
        return log.Exists ? log.Length : 0;
    }
}
