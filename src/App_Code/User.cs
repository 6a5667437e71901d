/// <summary>
/// The signed-in user's roles.
/// </summary>
public class User
{
    public bool UserHandler { get; set; }
    public bool UserDecisionMaker { get; set; }
}
