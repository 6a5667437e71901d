using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Site
{
    /// <summary>
    /// Prefix for content-page control names, so "txtSearch" is sent as "ctl00$Main$txtSearch".
    /// </summary>
    const string M = "ctl00$Main$";
    readonly HttpClient http = new() { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    public string Html, Url;

    public async Task Get(string url) => await Read(await http.GetAsync(url));

    public async Task Post(params (string Name, string Value)[] fields) => await PostFile(null, fields);

    public async Task PostFile(string file, params (string Name, string Value)[] fields)
    {
        // Collects hidden inputs such as view state from the last page. The pattern needs the
        // attribute order type, name, id, value.
        var values = Regex.Matches(Html, "hidden\" name=\"(.+?)\" id=\".*?\" value=\"(.*?)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        // Names that start with '_' or "ctl", such as "__EVENTTARGET", are sent as given, and all
        // others get the content prefix.
        foreach (var (name, value) in fields) values[name[0] == '_' || name.StartsWith("ctl") ? name : M + name] = value;
        var form = new MultipartFormDataContent();
        foreach (var v in values) form.Add(new StringContent(v.Value), v.Key);
        // The upload is a single byte, 1, sent under the given file name.
        if (file != null) form.Add(new ByteArrayContent([1]), M + "FileUpload1", file);
        // Posts back to the last page, so a Get must come before the first Post.
        await Read(await http.PostAsync(Url, form));
    }

    async Task Read(HttpResponseMessage response)
    {
        // The request URI after redirects, so Url is the page that was finally reached.
        Url = response.RequestMessage.RequestUri.PathAndQuery;
        Html = WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }

    public static async Task<Site> SignIn(string user, string password = null)
    {
        var site = new Site();
        await site.Get("LoginPage.aspx");
        // The default password is the login name plus "1", so "anna" signs in with "anna1".
        await site.Post(("Login1$UserName", user), ("Login1$Password", password ?? user + "1"), ("Login1$LoginButton", "Logga in"));
        return site;
    }

    public static object Db(string sql, params object[] values)
    {
        using var db = new MySqlConnection("Server=localhost;Database=casedb;User ID=casesite;Password=casesite");
        db.Open();
        var command = new MySqlCommand(sql, db);
        // Values bind by position as @p0, @p1 and so on.
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
        return command.ExecuteScalar();
    }

    public static int NewCase(string name, int status, params (string User, int Role)[] contacts)
    {
        // Inserts a case with an auto id, a new UUID, an empty description and solution, the given
        // status and the current time, and returns its id.
        int id = Convert.ToInt32(Db("INSERT INTO Cases VALUES (NULL, UUID(), @p0, '', '', @p1, NOW()); SELECT LAST_INSERT_ID()", name, status));
        foreach (var c in contacts)
            Db("INSERT INTO CaseContacts SELECT @p0, UserId, @p2 FROM Users WHERE LoginName = @p1", id, c.User, c.Role);
        return id;
    }
}
