/*
 * Shows a lock marker for each of the bat, sling and gloves whose lock flag is set in saved game
 * data when the header is entered; index 0 is bat, 1 sling, 2 gloves.
 */
using UnityEngine;

public class InventoryHeader : ShellHeader
{

	public GameObject[] LockObj;

	public override void OnEnter ()
	{
		base.OnEnter ();

		if( AppManager.Instance.StoreManager.gameData.LockBat )
		{
			LockObj[0].SetActiveRecursively(true);	
		}

		if( AppManager.Instance.StoreManager.gameData.LockSling )
		{
			LockObj[1].SetActiveRecursively(true);	
		}

		if( AppManager.Instance.StoreManager.gameData.LockGloves )
		{
			LockObj[2].SetActiveRecursively(true);
		}

	}

	/// <summary>
	/// Hides all three markers whether or not they were shown, so the next OnEnter starts with none
	/// visible.
	/// </summary>
	public override void OnExit ()
	{
		base.OnExit ();
		LockObj[0].SetActiveRecursively( false );
		LockObj[1].SetActiveRecursively( false );
		LockObj[2].SetActiveRecursively( false );
	}
}
