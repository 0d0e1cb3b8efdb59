/// <summary>
/// The state of the play going on.
/// </summary>
public class BlackBoard
{
	public GameMode CurrentMode;

	public void GameModeEnter( GameMode mode )
	{
		CurrentMode = mode;
	}
}
