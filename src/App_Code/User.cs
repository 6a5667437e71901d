/// <summary>
/// Holds the two role flags that PageBase reads for the signed-in user.
/// </summary>
public class User
{
    public bool UserHandler { get; set; }
    public bool UserDecisionMaker { get; set; }
}
