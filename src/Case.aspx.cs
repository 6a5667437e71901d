/*
 * Shows one case and lets the current user act on it. Each load reads the user from session and
 * the per-case contact flags from sqlIsCaseContact, then sets which buttons and text boxes are
 * visible and enabled. Action handlers do not pass values to the data sources directly. Instead
 * they put values in session keys such as UpdateCaseStatus, UniversalTime, NewDocument* and
 * DocLink*, then call Insert or Update, so each key is set before its call. An upload saves the
 * file to disk, inserts a document row, links it to the case and logs a case event.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Case : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        // The user object is read from the UserInfo session key; if it is missing, currentUser is
        // null and the property reads below throw.
        User currentUser = Session["UserInfo"] as User;
        // Each flag runs the contact query separately and reads row 0. bool.Parse needs the column
        // text to be True or False, so an empty result or a null column throws.
        bool CaseHandler = bool.Parse((sqlIsCaseContact.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseHandler"].ToString());
        bool CaseDecisionMaker = bool.Parse((sqlIsCaseContact.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseDecisionMaker"].ToString());

        // Visibility follows the user's general role, while the enabled state below also needs the
        // flag for this case.
        btnFinishCase.Visible = currentUser.UserHandler;
        btnNotFinished.Visible = false;
        btnSave.Visible = currentUser.UserHandler;
        btnCancel.Visible = currentUser.UserHandler;
        btnApproved.Visible = currentUser.UserDecisionMaker;
        btnDisApproved.Visible = currentUser.UserDecisionMaker;


        // A button is enabled only when the user is a handler in general and also a handler on
        // this case. For example, UserHandler true with CaseHandler false shows the button but
        // greyed out.
        btnFinishCase.Enabled = (currentUser.UserHandler)?CaseHandler:false;
        btnNotFinished.Enabled = false;
        btnSave.Enabled = (currentUser.UserHandler) ? CaseHandler : false;
        btnCancel.Enabled = (currentUser.UserHandler) ? CaseHandler : false;
        btnApproved.Enabled = (currentUser.UserDecisionMaker) ? CaseDecisionMaker : false;
        btnDisApproved.Enabled = (currentUser.UserDecisionMaker) ? CaseDecisionMaker : false;

        (FormView2.FindControl("txtDescription") as TextBox).Enabled = (currentUser.UserHandler)?CaseHandler:false;
        (FormView2.FindControl("txtSolution") as TextBox).Enabled = (currentUser.UserHandler) ? CaseHandler : false;


        if (!this.IsPostBack)
        {
            // Pressing Enter (key code 13) in the box clicks the matching button and returns
            // false, which cancels the key's default action.
            txtCaseEventText.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnAddCaseEvent.ClientID + "').click();return false;} else { return true; }";
            FileUpload1.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnUpload.ClientID + "').click();return false;} else { return true; }";
        }
    }


    protected void btnAddCaseEvent_Click(object sender, EventArgs e)
    {
        // The current time is stored in UTC before the event insert, and the box is cleared
        // afterwards so the same text is not posted again.
        Session["UniversalTime"] = DateTime.Now.ToUniversalTime();
        this.sqlGetCaseEvents.Insert();
        txtCaseEventText.Text = "";
    }

    protected void btnGoBack_Click(object sender, EventArgs e)
    {
        BackToReferrer();
    }

    protected void FormView1_PageIndexChanging(object sender, FormViewPageEventArgs e)
    {

    }
   
    protected void FormView1_Load(object sender, EventArgs e)
    {
        // Puts the cursor in the event box each time the form view loads.
        txtCaseEventText.Focus();
    }

    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // An empty file name means no file was chosen, so no file, row or event is created.
        if (FileUpload1.FileName == "") return;
        string guid = System.Guid.NewGuid().ToString();
        // The GUID is inserted after every dot, so report.pdf becomes report.<guid>.pdf and
        // a.b.txt becomes a.<guid>.b.<guid>.txt; a name with no dot stays unchanged.
        string filename = FileUpload1.FileName.Replace("." , "." + guid + ".");

        string path = Util.GetFileUploadPath() + filename;
        FileUpload1.SaveAs(path);

        // The same GUID serves as the document id here and as the link's document id below.
        Session["NewDocumentId"] = guid;
        Session["NewDocumentName"] = System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName);
        Session["NewDocumentPath"] = filename;
        
        this.sqlDocuments.Insert();

        Session["DocLinkDocumentId"] = guid;
        Session["DocLinkLinkType"] = "CSE";
        // The link points to the case's CaseUniqueId from the first row of sqlGetCase, not to the
        // id query-string value.
        Session["DocLinkLinkId"] = (this.sqlGetCase.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseUniqueId"].ToString();
        this.sqlDocLinks.Insert();

        Session["UniversalTime"] = DateTime.Now.ToUniversalTime();
        // The event text is placed in the same text box the user types into, inserted, and then
        // the box is cleared.
        txtCaseEventText.Text = "Fil: " + System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName) + " lades till ärendet";
        this.sqlGetCaseEvents.Insert();
        txtCaseEventText.Text = "";
    }

    protected void btnFinishCase_click(object sender, EventArgs e)
    {
        // Hands the case id to the finish page together with a ref value that points back to this
        // case.
        Response.Redirect("FinishCase.aspx?CaseId=" + Request.QueryString["id"] + "&ref=Case.aspx?Id=" + Request.QueryString["id"]);
    }
    protected void btnNotFinished_click(object sender, EventArgs e)
    {
        // NotFinished, Approved and NotApproved each set the status in session and then update the
        // case.
        Session["UpdateCaseStatus"] = CaseStatus.NotFinished;
        this.sqlGetCase.Update();
    }
    protected void btnApproved_click(object sender, EventArgs e)
    {
        Session["UpdateCaseStatus"] = CaseStatus.Approved;
        this.sqlGetCase.Update();
    }
    protected void btnNotApproved_Click(object sender, EventArgs e)
    {
        Session["UpdateCaseStatus"] = CaseStatus.NotApproved;
        sqlGetCase.Update();
    }


    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {

    }

    protected void sqlGetCase_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {

    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        Session["UpdateCaseDescription"] = (FormView2.FindControl("txtDescription") as TextBox).Text;
        Session["UpdateCaseSolution"] = (FormView2.FindControl("txtSolution") as TextBox).Text; 
        // Saving reads the current status back from the case row into UpdateCaseStatus, the same
        // key the status buttons set, so the update keeps the existing status.
        Session["UpdateCaseStatus"] = (this.sqlGetCase.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseStatus"];
        this.sqlGetCase.Update();
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Rebinding reloads values from the data sources and discards unsaved edits in the text
        // boxes.
        this.DataBind();
    }
}
