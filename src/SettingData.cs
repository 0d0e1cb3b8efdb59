public class SettingData
{
	/// <summary>The player has seen the more games page.</summary>
	public bool moreGames;
}
