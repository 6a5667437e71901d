/// <summary>
/// Integer status codes of a case, from not finished to approved or not approved.
/// </summary>
public enum CaseStatus
{
    NotFinished = 0,
    Finished = 1,
    Approved = 2,
    NotApproved = 3
}
