public partial class SearchResultGrid : System.Web.UI.UserControl
{
    /// <summary>
    /// Holds a string that the containing page sets; this class does nothing else with it.
    /// </summary>
    public string AsReferrer { get; set; }
}
