/*
 * Holds the play state and makes GameMode values from a mode type and number.
 */
using UnityEngine;

public class GameManager : MonoInstance<GameManager>
{
	public BlackBoard BlackBoard = new BlackBoard();

	public GameMode GetGameMode( E_GameMode type , int num )
	{
		return new GameMode { type = type, num = num };
	}
}
