/*
 * Handles login by first putting the user name in session and looking up the user's authentication
 * type with sqlGetUserAuthType. An empty type checks the name and password through the
 * sqlGetUserId data source. AD and NDS try to bind to a directory with the given credentials. Any
 * other type leaves the login unauthenticated. The password is stored in session only during the
 * check and removed once it finishes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using System.Web.Configuration;

public partial class LoginPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        (this.Master.FindControl("lblPageTitle") as Label).Text = "Inloggning";
        (this.Master.FindControl("btnLogOut") as Button).Visible = false;
    }

    protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
    {
        Session["UserLoginName"] = Login1.UserName;

        DataView UserTable = sqlGetUserAuthType.Select(DataSourceSelectArguments.Empty) as DataView;
        string UserAuthType = "";

        // When no row matches, the type stays empty and the data-source check is used.
        if (UserTable.Count > 0)
            UserAuthType = UserTable[0][0].ToString();

        switch (UserAuthType)
        {
            
            case "":
                e.Authenticated = AuthenticateDS(Login1.UserName, Login1.Password);
                break;
            case "AD":
                e.Authenticated = AuthenticateAD(Login1.UserName, Login1.Password);
                break;
            case "NDS":
                e.Authenticated = AuthenticateNDS(Login1.UserName, Login1.Password);
                break;
            default:
                break;
        }
        // This runs after every branch, including the data-source and AD checks, which both store
        // the password.
        Session.Remove("UserPassword");
    }

    protected bool AuthenticateDS(string Username, string Password)
    {
        // The name and password are put in session before the user-id select runs.
        Session["UserLoginName"] = Login1.UserName;
        Session["UserPassword"] = Login1.Password;

        // We got no info about authentication type so get info
        // from user table and use DataSource call.
        DataView UserTable = sqlGetUserId.Select(DataSourceSelectArguments.Empty) as DataView;

        // Any returned row counts as a successful login.
        return UserTable.Count > 0;
        
    }

    protected bool AuthenticateAD(string Username, string Password)
    {
        // AD user login
        try
        {
            // For DS autentication info
            Session["UserLoginName"] = Username;
            Session["UserPassword"] = Password;

            // A DirectoryEntry with no path targets the default domain. Reading NativeObject
            // forces the bind, which throws on bad credentials and leads to false.
            DirectoryEntry entry = new DirectoryEntry();
            entry.Username = Username;
            entry.Password = Password;

            object nativeObject = entry.NativeObject;

            return true;

        }
        catch(Exception) {
            return false;
        }
    }

    protected bool AuthenticateNDS(string Username, string Password)
    {
        // NDS user login: bind as the user to the NDS directory
        try
        {
            // The NDS directory path comes from the NDSPath app setting.
            DirectoryEntry entry = new DirectoryEntry(WebConfigurationManager.AppSettings["NDSPath"]);
            entry.Username = Username;
            entry.Password = Password;

            object nativeObject = entry.NativeObject;

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    protected void Login1_Load(object sender, EventArgs e)
    {
        Login1.Focus();
    }

}
