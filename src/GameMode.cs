/// <summary>
/// A mode type and number, made by GameManager.GetGameMode and kept by BlackBoard.
/// </summary>
public class GameMode
{
	public E_GameMode type;
	public int num;
}
