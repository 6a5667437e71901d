using System;
using System.Data;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Base class of the pages that need the signed-in user's roles: puts them into Session["UserInfo"] before Page_Load.
/// </summary>
public class PageBase : Page
{
    protected override void OnLoad(EventArgs e)
    {
        SqlDataSource sqlUser = new SqlDataSource("MySqlConnector", WebConfigurationManager.ConnectionStrings["CaseDb"].ConnectionString,
            "SELECT UserHandler, UserDecisionMaker FROM Users WHERE LoginName = @LoginName");
        sqlUser.SelectParameters.Add("LoginName", Session["UserLoginName"] as string);
        DataView users = sqlUser.Select(DataSourceSelectArguments.Empty) as DataView;
        if (users.Count == 0)
        {
            // the session has lost who signed in
            FormsAuthentication.SignOut();
            FormsAuthentication.RedirectToLoginPage();
            Response.End();
        }
        User user = new User();
        user.UserHandler = Convert.ToBoolean(users[0]["UserHandler"]);
        user.UserDecisionMaker = Convert.ToBoolean(users[0]["UserDecisionMaker"]);
        Session["UserInfo"] = user;
        base.OnLoad(e);
    }

    protected void BackToRefferer()
    {
        Response.Redirect(Request.QueryString["ref"]);
    }
}
