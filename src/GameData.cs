public class GameData
{
	public SaleData SaleData = new SaleData();

	public bool TutorialGloves, TutorialBat, TutorialSling;
	public bool LockGloves, LockBat, LockSling;

	public int moneyNum, gemNum;
	/// <summary>The main mission reached, stored as its level + 3.</summary>
	public int MainNum;

	/// <summary>0 to 19 main missions, 20 to 37 side missions.</summary>
	public MissionData[] MissionData = new MissionData[38];
	public int[] Respect = new int[4];

	public GameData()
	{
		for( int i = 0 ; i < MissionData.Length ; i++ )
		{
			MissionData[i] = new MissionData();
		}
	}
}
