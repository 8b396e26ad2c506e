using cs;

/// <summary>
/// The player's own entry on one leaderboard as CTopRankSystem caches it: the server's page and
/// the time it arrived, which throttles the next request.
/// </summary>
public class TopRankInfo
{
    public float refreshTime;
    public CSGetTopRankRes rankData;
}
