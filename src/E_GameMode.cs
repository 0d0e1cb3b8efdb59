/// <summary>
/// Kind of play a GameMode carries; LevelData gives every level Normal.
/// </summary>
public enum E_GameMode
{
	Normal,
	Tutorial
}
