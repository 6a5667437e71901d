public partial class SearchResultGrid : System.Web.UI.UserControl
{
    public string AsRefferer { get; set; }
}
