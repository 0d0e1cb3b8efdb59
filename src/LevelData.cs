/// <summary>
/// Scene, game mode and level number of the 38 missions: placeholder data, every level in scene 1 (the game
/// scene) in Normal mode, its level number the level itself.
/// </summary>
public class LevelData
{
	public int[] levelScene = new int[38];
	public E_GameMode[] levelGameMode = new E_GameMode[38];
	public int[] levelNum = new int[38];

	public LevelData()
	{
		for( int i = 0 ; i < 38 ; i++ )
		{
			levelScene[i] = 1;
			levelNum[i] = i;
		}
	}
}
