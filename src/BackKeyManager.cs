using UnityEngine;

public class BackKeyManager : MonoInstance<BackKeyManager>
{
	/// <summary>
	/// Goes back to the main menu from any other.
	/// </summary>
	public void BackClickInGame()
	{
		ShellMenu mainMenu = ShellManager.Instance.menus[0];

		if( ShellManager.Instance.CurrentMenu != mainMenu )
		{
			ShellManager.Instance.ShowMenu( mainMenu );
		}
	}
}
