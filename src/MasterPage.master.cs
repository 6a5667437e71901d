/*
 * Master page whose log-out button ends both authentication and session.
 */
using System;
using System.Web.Security;

public partial class MasterPage : System.Web.UI.MasterPage
{
    protected void btnLogOut_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        // Abandoning the session also drops the cached UserInfo.
        Session.Abandon();
        FormsAuthentication.RedirectToLoginPage();
    }
}
