/// <summary>
/// Values the game's server sends. The server is not rebuilt: these are plain defaults.
/// </summary>
public class ServerVars {

	public bool		canDoPhoto						= true;
	public int		levelToStartShowingGHAds		= 10;
	public float	timeDecreasedByKill				= 5f;
	public float	maxDropItemTime					= 60f;
	public int		maxDropItemKillCount			= 10;
}
