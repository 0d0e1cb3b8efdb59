public class MissionData
{
	/// <summary>Times completed; 1 to 3 for a side mission's medal.</summary>
	public int completeNum;
	public bool[] completeFlag = new bool[2];
}
