/*
 * Shows the in-play map and all its children when ShowMap is called.
 */
using UnityEngine;

public class UIPlaying : MonoInstance<UIPlaying>
{
	public GameObject map;

	public void ShowMap()
	{
		map.SetActiveRecursively( true );
	}
}
