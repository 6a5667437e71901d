using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A browser of the site on 127.0.0.1:8080: keeps its cookies and posts each page's form back with its hidden fields.
public class Site
{
    public const string M = "ctl00$Main$";
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    readonly HttpClient http = new() { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    string raw = "";
    public string Html = "", Url = "";

    public async Task Get(string url) => await Read(await http.GetAsync(url));

    public async Task Post(params (string Name, string Value)[] fields) => await PostFile(null, fields);

    public async Task PostFile((string Name, string FileName)? file, params (string Name, string Value)[] fields)
    {
        var form = new MultipartFormDataContent();
        foreach (Match m in Regex.Matches(raw, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            if (!fields.Any(f => f.Name == m.Groups[1].Value)) form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
        foreach (var f in fields) form.Add(new StringContent(f.Value), f.Name);
        if (file is var (name, fileName)) form.Add(new ByteArrayContent("innehåll"u8.ToArray()), name, fileName);
        await Read(await http.PostAsync(Url, form));
    }

    async Task Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri.PathAndQuery;
        raw = await response.Content.ReadAsStringAsync();
        Html = WebUtility.HtmlDecode(raw);
    }

    public static async Task<Site> SignIn(string user, string password)
    {
        var site = new Site();
        await site.Get("LoginPage.aspx");
        await site.Post((M + "Login1$UserName", user), (M + "Login1$Password", password), (M + "Login1$LoginButton", "Logga in"));
        return site;
    }

    public static object Db(string sql, params object[] values)
    {
        using var db = new MySqlConnection("Server=localhost;Database=casedb;User ID=casesite;Password=casesite");
        db.Open();
        var command = new MySqlCommand(sql, db);
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
        return command.ExecuteScalar();
    }

    // A case of its own for a test, with the given contacts: (login name, CaseContactRole)
    public static int NewCase(string name, int status, params (string User, int Role)[] contacts)
    {
        int id = Convert.ToInt32(Db("INSERT INTO Cases (CaseUniqueId, CaseName, CaseDescription, CaseSolution, CaseStatus, CaseCreated) " +
            "VALUES (UUID(), @p0, 'Beskrivning', '', @p1, NOW()); SELECT LAST_INSERT_ID()", name, status));
        foreach (var c in contacts)
            Db("INSERT INTO CaseContacts SELECT @p0, UserId, @p2 FROM Users WHERE LoginName = @p1", id, c.User, c.Role);
        return id;
    }
}
