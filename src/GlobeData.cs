using System.Linq;

/// <summary>
/// The game's text tables. The real text is not in this code: the names are placeholders and the mission
/// goals are empty.
/// </summary>
public class GlobeData
{
	public static string[] TalkNpcName = { "Speaker 0", "Speaker 1", "Speaker 2", "Speaker 3", "Speaker 4", "Speaker 5", "Speaker 6", "Speaker 7" };

	/// <summary>38 mission slots: 0 to 19 main, 20 to 37 side.</summary>
	public static string[] TaskFirstGoal = Enumerable.Repeat( string.Empty , 38 ).ToArray();
	public static string[] TaskSecondGoal = Enumerable.Repeat( string.Empty , 38 ).ToArray();
}
