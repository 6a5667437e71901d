/*
 * Sign-in and sign-out tests that run through Site against the login page.
 */
using Xunit;
using static Site;

public class SignInTests
{
    [Fact]
    public async Task PasswordUserSignsInAndOut()
    {
        var site = await SignIn("anna");
        Assert.Contains("Välkommen", site.Html);
        // The master page button already has the ctl00 prefix, so it is sent unchanged.
        await site.Post(("ctl00$btnLogOut", "Logga ut"));
        await site.Get("Start.aspx");
        // After sign-out, a protected page should redirect to the login page.
        Assert.StartsWith("/LoginPage.aspx", site.Url);
    }

    [Theory]
    [InlineData("anna", "fel", false)]
    [InlineData("okand", "anna1", false)]
    [InlineData("xavier", "x", false)]
    [InlineData("adam", "hemligt1", true)]
    [InlineData("adam", "fel", false)]
    [InlineData("nils", "hemligt2", true)]
    [InlineData("nils", "fel", false)]
    public async Task SignInByAuthType(string user, string password, bool signedIn)
    {
        var site = await SignIn(user, password);
        // Success means landing on Start.aspx. Failure means staying on the login page with the
        // failure message.
        Assert.Equal(signedIn, site.Url == "/Start.aspx");
        Assert.Equal(!signedIn, site.Html.Contains("Inloggningen misslyckades."));
    }
}
