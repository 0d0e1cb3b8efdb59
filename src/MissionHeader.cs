/*
 * Shows its background while the mission header is active and hides it on exit.
 */
using UnityEngine;

public class MissionHeader : ShellHeader
{
	public GameObject bg;

	public override void OnEnter ()
	{
		base.OnEnter ();
		bg.SetActiveRecursively( true );
	}

	public override void OnExit ()
	{
		base.OnExit ();
		bg.SetActiveRecursively( false );
	}
}
