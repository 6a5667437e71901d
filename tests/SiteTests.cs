using Xunit;
using static Site;

public class SignInTests
{
    [Fact]
    public async Task PasswordUserSignsInAndOut()
    {
        var site = await SignIn("anna", "anna1");
        Assert.Contains("Välkommen", site.Html);
        await site.Post(("ctl00$btnLogOut", "Logga ut"));
        await site.Get("Start.aspx");
        Assert.StartsWith("/LoginPage.aspx", site.Url);
    }

    [Theory]
    [InlineData("anna", "fel")] // wrong password
    [InlineData("okand", "anna1")] // unknown user
    [InlineData("adam", "fel")] // AD account, wrong password
    [InlineData("nils", "fel")] // NDS account, wrong password
    [InlineData("xavier", "x")] // auth type none of "", AD and NDS
    public async Task RefusedWithFailureText(string user, string password)
    {
        var site = await SignIn(user, password);
        Assert.Contains("Inloggningen misslyckades.", site.Html);
    }

    [Theory]
    [InlineData("adam", "hemligt1")]
    [InlineData("nils", "hemligt2")]
    public async Task DirectoryUserSignsInWithAccountPassword(string user, string password)
    {
        var site = await SignIn(user, password);
        Assert.Equal("/Start.aspx", site.Url);
    }
}
