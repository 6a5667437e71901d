/*
 * Base page whose OnLoad loads the signed-in user's two role flags from the Users table into
 * Session["UserInfo"] and that can redirect back to the referring page.
 */
using System;
using System.Data;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

public class PageBase : Page
{
    protected override void OnLoad(EventArgs e)
    {
        // Looks up the row whose LoginName equals Session["UserLoginName"].
        SqlDataSource sqlUser = new SqlDataSource("MySqlConnector", WebConfigurationManager.ConnectionStrings["CaseDb"].ConnectionString,
            "SELECT UserHandler, UserDecisionMaker FROM Users WHERE LoginName = @LoginName");
        sqlUser.SelectParameters.Add("LoginName", Session["UserLoginName"] as string);
        DataView users = sqlUser.Select(DataSourceSelectArguments.Empty) as DataView;
        User user = new User();
        // Reads row 0 with no count check, so a login name that has no Users row throws here.
        user.UserHandler = (bool)users[0]["UserHandler"];
        user.UserDecisionMaker = (bool)users[0]["UserDecisionMaker"];
        // This is stored before base.OnLoad raises Load, so derived page handlers can already read
        // it.
        Session["UserInfo"] = user;
        base.OnLoad(e);
    }

    protected void BackToReferrer()
    {
        // Sends the browser to whatever the "ref" query value holds.
        Response.Redirect(Request.QueryString["ref"]);
    }
}
