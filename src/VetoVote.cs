/// <summary>
/// A voter's choice: allow, deny, or abstain; ALLOW is the zero default.
/// </summary>
public enum VetoVote
{
    ALLOW,
    
    DENY,
    
    ABSTAIN,
}
