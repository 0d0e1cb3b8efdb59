/// <summary>
/// Analytics title constants, each value equal to its name.
/// </summary>
public class FlurryTitle
{
	public const string View = "View";
	public const string ChargeSoure = "ChargeSoure";
	public const string Level = "Level";
}
