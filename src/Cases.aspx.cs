/*
 * Lists cases in GridView1, filtered by the status chosen in cmbShowCases. It keeps the selected
 * case's key in session under SelectedCaseId and opens Case.aspx for it. Each data row posts back
 * a select command when clicked. While rows bind, the code queries sqlCaseRoles for that row's
 * case and writes the role letters into the row's lblRoles label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Cases :PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // When rows exist, the first one is selected and the show button enabled; with no rows the
        // button is disabled.
        if (GridView1.Rows.Count > 0)
        {
            GridView1.SelectedIndex = 0; 
            btnShowCase.Enabled = true;
        }
        else
        {
            btnShowCase.Enabled = false;
        }
    }



    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
         
            // CommandArgument holds the row index, so a click that posts Select$2 picks the data
            // key of the third row.
            Session["SelectedCaseId"] = GridView1.DataKeys[Convert.ToInt32(e.CommandArgument)].Value;
        }
    }

    protected void NewCase(object sender, EventArgs e)
    {
        Response.Redirect("NewCase.aspx");
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Clicking anywhere on the row posts back Select$<index>, just as the row's select
            // command would.
            e.Row.Attributes.Add("onClick", ClientScript.GetPostBackEventReference(this.GridView1, "Select$" + e.Row.RowIndex));

            // The row's CaseId is put in session just before sqlCaseRoles is queried, once per
            // bound row.
            Session["CaseRowId"] = (e.Row.DataItem as DataRowView)["CaseId"];
            DataView viewRoles = sqlCaseRoles.Select(DataSourceSelectArguments.Empty) as DataView;
            if (viewRoles != null)
            {
                foreach (DataRow row in viewRoles.Table.Rows)
                {
                    // The first column is read as a role code; codes other than Handler and
                    // DecisionMaker add no letter.
                    switch ((CaseContactRole)Convert.ToInt32(row[0]))
                    {
                        case CaseContactRole.Handler:
                            SetRoleLabelText(e.Row.FindControl("lblRoles") as Label, "H");
                            break;
                        
                        case CaseContactRole.DecisionMaker:
                            SetRoleLabelText(e.Row.FindControl("lblRoles") as Label, "B");
                            break;


                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends a role letter and puts " / " between it and any earlier letters. For example,
    /// Handler then DecisionMaker gives "H / B".
    /// </summary>
    private static void SetRoleLabelText(Label lbl, string roleLetter)
    {
        if (lbl.Text.Length > 0)
            lbl.Text = lbl.Text + " / " + roleLetter;
        else
            lbl.Text += roleLetter;

      
    }

    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count > 0)
        {
            // After binding, the selected row's key is stored, so ShowCase has an id even if no
            // row was clicked.
            Session["SelectedCaseId"] = GridView1.SelectedDataKey.Value;
        }
    }

    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["SelectedCaseId"] = GridView1.SelectedDataKey.Value;
    }

    protected void ShowCase(object sender, EventArgs e)
    {
        Response.Redirect("Case.aspx?Id=" + Session["SelectedCaseId"] + "&ref=Cases.aspx");
    }

    protected void sqlCases_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        // The selected value is placed inside IN(...), so it can hold one status value or several
        // separated by commas.
        this.sqlCases.FilterExpression = "CaseStatus in(" + this.cmbShowCases.SelectedValue + ")";
    }
    protected void cmbShowCases_SelectedIndexChanged(object sender, EventArgs e)
    {
         this.sqlCases.Select(DataSourceSelectArguments.Empty);
    }
    protected void sqlCaseRoles_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {

    }
}
