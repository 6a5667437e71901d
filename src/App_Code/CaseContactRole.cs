/// <summary>
/// Role codes stored for a case contact: 0 handles the case, 1 decides on it.
/// </summary>
public enum CaseContactRole
{
    Handler = 0,
    DecisionMaker = 1
}
