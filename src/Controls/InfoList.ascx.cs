using System;

/// <summary>
/// Lists the items of one kind (InfoItems.ItemKind), newest first, each linking to AsRefferer?infoid=id.
/// </summary>
public partial class InfoList : System.Web.UI.UserControl
{
    public string AsRefferer { get; set; }
    public string Kind { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        sqlItems.SelectParameters["Kind"].DefaultValue = Kind;
    }
}
