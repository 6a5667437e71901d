/*
 * Creates a new case. The first load stores a fresh GUID for the case in session. Save then
 * optionally stores an attached file and links it to that GUID, inserts the case, logs a file
 * event if a file was attached, and returns to Cases.aspx. Values reach the data sources through
 * session keys set just before each Insert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class NewCase : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!this.IsPostBack)
        {
            // The GUID is created only on the first load, so it stays the same across postbacks,
            // and the document link can use it before the case row exists.
            this.Session["NewCaseUid"] = System.Guid.NewGuid().ToString();

            txtCaseName.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnSaveCase.ClientID + "').click();return false;} else { return true; }";
            txtCaseDescription.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnSaveCase.ClientID + "').click();return false;} else { return true; }";
        }
    }

    protected void btnSaveCase_Click(object sender, EventArgs e)
    {
        // The attachment is stored and linked before the case insert, keyed by the NewCaseUid GUID
        // rather than an id returned by the insert.
        if (FileUpload1.FileName != "")
        {
            AttachFile();
        }

        Session["CurrentUniversalTime"] = DateTime.Now.ToUniversalTime();
        this.sqlCase.Insert();
        
        if (FileUpload1.FileName != "")
        {
            Session["UniversalTime"] = DateTime.Now.ToUniversalTime();
            Session["NewCaseEventText"] = "Fil: " + System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName) + " lades till ärendet";
            this.sqlGetCaseEvents.Insert();
        }

        Response.Redirect("Cases.aspx");
    }
    private void AttachFile()
    {
        string guid = System.Guid.NewGuid().ToString();
        // Uses the same dot replacement as the case page, so plan.docx becomes plan.<guid>.docx.
        string filename = FileUpload1.FileName.Replace(".", "." + guid + ".");

        string path = Util.GetFileUploadPath() + filename;
        FileUpload1.SaveAs(path);

        Session["NewDocumentId"] = guid;
        Session["NewDocumentName"] = System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName);
        Session["NewDocumentPath"] = filename;

        this.sqlDocuments.Insert();

        Session["DocLinkDocumentId"] = guid;
        Session["DocLinkLinkType"] = "CSE";
        Session["DocLinkLinkId"] = this.Session["NewCaseUid"];
        this.sqlDocLinks.Insert();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Cases.aspx");
    }
    protected void Panel1_Load(object sender, EventArgs e)
    {
        this.txtCaseName.Focus();
    }

    protected void btnUploadFile_Click(object sender, EventArgs e)
    {

    }

    protected void sqlCase_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {

    }
    protected void sqlCase_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {

    }
    protected void sqlCase_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // After the insert, the @c_id output parameter is read and kept in session as
        // NewCreatedCaseId.
        this.Session["NewCreatedCaseId"] = e.Command.Parameters["@c_id"].Value;
    }
   
}
