/*
 * Shows the bundle store background before the base menu enters and hides it only after the base
 * menu has exited.
 */
using UnityEngine;

public class StoreBundleMenu : ShellMenu
{
	public GameObject bg;

	#region implemented abstract members of ShellMenu
	public override void Init ()
	{
		base.Init ();
	}
	public override void Refresh ()
	{
		base.Refresh ();
	}
	public override void OnEnter ()
	{
		bg.SetActiveRecursively( true );

		base.OnEnter ();
	}
	public override void OnExit ()
	{
		base.OnExit ();
		bg.SetActiveRecursively (false);
	}

	#endregion


}
