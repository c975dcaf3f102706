public enum VetoResult
{
    // All veto voters votes to allow
	ALLOWED,
    // One veto voter denies
	DENIED,
    // No veto voters in the group
	NO_LISTENERS,
}
