/// <summary>
/// What the next play starts: the game mode and the mission.
/// </summary>
public class ModeManager
{
	public E_GameMode ModeType;
	public int ClassNum, SideNum, MainNum, LevelNum;
	public bool Restart;
}
