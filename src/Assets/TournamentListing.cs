/// <summary>
/// Plain data for one tournament listing; the constructor leaves every field at its default.
/// </summary>
public class TournamentListing {
	public ulong tournamentId;
	public string game;
	public string code;
	public string androidPackage;
	public string iosId;

	public int spins;
	public int entryFee;
	public int entries;
	public int timeRemaining;

	public bool entered;

	public TournamentListing ()
	{
	}
}
