using UnityEngine;

/// <summary>
/// The board over the map of the main menu.
/// </summary>
public class MapBlackBoard : MonoBehaviour
{
	public void Init()
	{
		gameObject.SetActiveRecursively( true );
	}

	public void Leave()
	{
		gameObject.SetActiveRecursively( false );
	}
}
