/*
 * Shows the big map and all its children when ShowBigMap is called.
 */
using UnityEngine;

public class MiniMapManager : MonoInstance<MiniMapManager>
{
	public GameObject bigMap;

	public void ShowBigMap()
	{
		bigMap.SetActiveRecursively( true );
	}
}
