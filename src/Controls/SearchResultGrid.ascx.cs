/// <summary>
/// The items whose title or text is LIKE Session["SearchString"]; each links back to AsRefferer with the same search.
/// </summary>
public partial class SearchResultGrid : System.Web.UI.UserControl
{
    public string AsRefferer { get; set; }
}
