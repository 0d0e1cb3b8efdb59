/// <summary>
/// Analytics event name constants, each value equal to its name.
/// </summary>
public class FlurryEvent
{
	public const string Ads = "Ads";
	public const string MoreGame = "MoreGame";
	public const string Direct = "Direct";
	public const string LevelStart = "LevelStart";
}
