/*
 * End-to-end tests that drive the running site through Site. They cover creating and listing
 * cases, working on a single case as handler and as decision maker, and browsing and searching
 * info items. Cases are either created through the pages or seeded with NewCase, and results are
 * checked in the returned HTML, the final URL, or direct database queries.
 */
using Xunit;
using static Site;

public class CaseListTests
{
    [Fact]
    public async Task NewCaseWithoutAndWithFile()
    {
        // A fresh Guid name keeps the assertions from matching cases left by earlier runs.
        var name = Guid.NewGuid().ToString();
        var site = await SignIn("anna");
        await site.Get("NewCase.aspx");
        await site.Post(("txtCaseName", name), ("btnSaveCase", "Spara"));
        Assert.Contains(name, site.Html);
        await site.Get("NewCase.aspx");
        // The "F" suffix gives the case with an attached file its own name to query by.
        await site.PostFile("rapport.txt", ("txtCaseName", name + "F"), ("btnSaveCase", "Spara"));
        // Finds the stored path of the uploaded document and the event text logged for it. Both
        // come back as one "path text" string that is split at the first space only.
        var file = Db("SELECT CONCAT(DocumentPath, ' ', EventText) FROM Documents JOIN DocLinks USING (DocumentId) JOIN Cases ON CaseUniqueId = LinkId " +
            "JOIN CaseEvents USING (CaseId) WHERE CaseName = @p0", name + "F").ToString().Split(' ', 2);
        // This path is relative to the test output folder and points back into the site's upload
        // folder.
        Assert.True(File.Exists("../../../../src/App_Data/Uploads/" + file[0]));
        // The logged name drops the extension, so "rapport.txt" appears as "rapport".
        Assert.Equal("Fil: rapport lades till ärendet", file[1]);
        await site.Get("NewCase.aspx");
        // Saving with a file but no case name is still expected to end on the case list.
        await site.PostFile("logg", ("btnSaveCase", "Spara"));
        Assert.Equal("/Cases.aspx", site.Url);
    }

    [Fact]
    public async Task ListFiltersByStatusAndShowsRoles()
    {
        var name = Guid.NewGuid().ToString();
        // Status 1 is Finished, and anna is added as both handler (0) and decision maker (1).
        NewCase(name, 1, ("anna", 0), ("anna", 1));
        var site = await SignIn("anna");
        await site.Get("Cases.aspx");
        // The default list view is expected to hide a finished case.
        Assert.DoesNotContain(name, site.Html);
        // Setting __EVENTTARGET imitates the dropdown's auto-postback, which selects status 1.
        await site.Post(("__EVENTTARGET", "ctl00$Main$cmbShowCases"), ("cmbShowCases", "1"));
        // A user who holds both roles is shown as "H / B".
        Assert.Contains("H / B</span></td><td>" + name, site.Html);
    }

    [Fact]
    public async Task PickedRowIsTheCaseShown()
    {
        int second = NewCase("Andra", 0);
        NewCase("Första", 0);
        var site = await SignIn("anna");
        await site.Get("Cases.aspx");
        // Select$1 picks grid row index 1, which the test expects to be "Andra", created before
        // "Första".
        await site.Post(("__EVENTTARGET", "ctl00$Main$GridView1"), ("__EVENTARGUMENT", "Select$1"));
        await site.Post(("btnShowCase", "Visa ärende"));
        Assert.Equal($"/Case.aspx?Id={second}&ref=Cases.aspx", site.Url);
    }
}

public class CaseTests
{
    /// <summary>
    /// Seeds a not-finished case with the given contacts, signs in, and opens the case page with
    /// Cases.aspx as ref.
    /// </summary>
    static async Task<(Site, int)> Open(string user, params (string, int)[] contacts)
    {
        int id = NewCase("Ärende", 0, contacts);
        var site = await SignIn(user);
        await site.Get($"Case.aspx?Id={id}&ref=Cases.aspx");
        return (site, id);
    }

    /// <summary>
    /// CONCAT_WS joins with single spaces, so an empty description gives a leading space, as in "
    /// Klart 1".
    /// </summary>
    static object Case(int id) => Db("SELECT CONCAT_WS(' ', CaseDescription, CaseSolution, CaseStatus) FROM Cases WHERE CaseId = @p0", id);

    [Fact]
    public async Task HandlerWritesEventsAttachesFilesAndSaves()
    {
        var (site, id) = await Open("bert", ("bert", 0));
        await site.Post(("txtCaseEventText", "Ringde kunden"), ("btnAddCaseEvent", "Lägg till"));
        Assert.Contains("Ringde kunden", site.Html);
        // The first upload sends "logg", and the next post carries no file at all.
        await site.PostFile("logg", ("btnUpload", "Bifoga fil"));
        await site.Post(("btnUpload", "Bifoga fil"));
        Assert.Contains("Fil: logg lades", site.Html);
        // A double space would mean an event was logged for an empty file name.
        Assert.DoesNotContain("Fil:  ", site.Html);
        await site.PostFile("bild.png", ("btnUpload", "Bifoga fil"));
        Assert.Contains("Fil: bild lades till ärendet", site.Html);
        await site.Post(("FormView2$txtDescription", "Ny"), ("FormView2$txtSolution", "Löst"), ("btnSave", "Spara"));
        // Saving writes the description and solution but leaves the status at 0.
        Assert.Equal("Ny Löst 0", Case(id));
        await site.Post(("FormView2$txtDescription", "Fel"), ("btnCancel", "Ångra"));
        // Cancel drops the unsaved "Fel", and the form shows the stored "Ny" again.
        Assert.Contains("Ny</textarea>", site.Html);
    }

    [Fact]
    public async Task HandlerFinishesAndDecisionMakerDecides()
    {
        var (site, id) = await Open("anna", ("anna", 0), ("anna", 1));
        // The first button only opens the finish form; FormView1$btnFinish stores the solution and
        // sets status 1.
        await site.Post(("btnFinishCase", "Avsluta ärende"));
        await site.Post(("FormView1$txtSolution", "Klart"), ("FormView1$btnFinish", "Avsluta ärende"));
        Assert.Equal(" Klart 1", Case(id));
        // After finishing, the back link carries no ref.
        Assert.Contains($"href=\"Case.aspx?Id={id}\">Tillbaka", site.Html);
        await site.Get($"Case.aspx?Id={id}&ref=Cases.aspx");
        await site.Post(("btnApproved", "Godkänn"));
        Assert.Equal(" Klart 2", Case(id));
        await site.Post(("btnDisApproved", "Underkänn"));
        // Disapproving sets status 3, which is shown on the page.
        Assert.Contains("Status: 3", site.Html);
        await site.Post(("btnGoBack", "Tillbaka"));
        Assert.Equal("/Cases.aspx", site.Url);
    }

    [Fact]
    public async Task HandlerWhoIsNoContactSeesButtonsDisabled()
    {
        // bert is seeded with no contact rows, so the save button renders disabled and the approve
        // button is not rendered.
        var (site, _) = await Open("bert");
        Assert.Contains("btnSave\" value=\"Spara\" disabled", site.Html);
        Assert.DoesNotContain("btnApproved", site.Html);
    }
}

public class InfoTests
{
    [Fact]
    public async Task ListShowsItsKindAndOpensItems()
    {
        var site = await SignIn("anna");
        await site.Get("faq.aspx");
        Assert.Contains("Hur byter jag lösenord?", site.Html);
        // "Zebradagen" belongs to another kind of item, so the FAQ list must not show it.
        Assert.DoesNotContain("Zebradagen", site.Html);
        await site.Get("kb.aspx?infoid=9003");
        Assert.Contains("Starta om skrivaren.", site.Html);
        // Without a ref value, the back link points to the list page itself.
        Assert.Contains("href='/kb.aspx'>Tillbaka", site.Html);
    }

    [Fact]
    public async Task SearchFindsTitlesAndTextsAndLeadsBack()
    {
        var site = await SignIn("anna");
        await site.Get("Search.aspx");
        Assert.DoesNotContain("infoid", site.Html);
        await site.Post(("txtSearch", "zebra"), ("btnSearch", "Sök"));
        Assert.Contains("Zebradagen", site.Html);
        Assert.DoesNotContain("Skrivarfel", site.Html);
        // The ref value arrives URL-encoded and is expected back decoded in the back link.
        await site.Get("faq.aspx?infoid=9002&ref=Search.aspx%3fSearchStr%3dzebra");
        Assert.Contains("href='Search.aspx?SearchStr=zebra'>Tillbaka", site.Html);
        await site.Get("Search.aspx?SearchStr=zebra");
        Assert.Contains("faq.aspx?infoid=9002&ref=Search.aspx%3fSearchStr%3dzebra'>Hur byter jag lösenord?", site.Html);
        // A second signed-in session replays the first session's page and hidden fields, and the
        // search is still expected to work.
        var again = await SignIn("anna");
        (again.Html, again.Url) = (site.Html, site.Url);
        await again.Post(("txtSearch", "zebra"), ("btnSearch", "Sök"));
        Assert.Contains("Zebradagen", again.Html);
    }
}
