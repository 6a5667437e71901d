/*
 * User control that limits its sqlItems query to one kind of item.
 */
using System;

public partial class InfoList : System.Web.UI.UserControl
{
    public string AsReferrer { get; set; }
    public string Kind { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every load and copies Kind into the query's Kind parameter.
        sqlItems.SelectParameters["Kind"].DefaultValue = Kind;
    }
}
