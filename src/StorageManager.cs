public class StorageManager
{
	/// <summary>
	/// The mission's name: a placeholder, as the real names are not in this code.
	/// </summary>
	public string GetMissionName( int level )
	{
		return "Mission " + level;
	}
}
