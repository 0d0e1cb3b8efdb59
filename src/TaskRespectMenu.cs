/*
 * Shows its background and sets up four reputation items by index each time the menu is entered,
 * then hides the background on exit.
 */
using UnityEngine;
public class TaskRespectMenu : ShellMenu
{
	public RepuItem[] repuArry;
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
		base.OnEnter ();
		bg.SetActiveRecursively( true );

		for( int i = 0 ; i < 4 ; i++ )
		{
			repuArry[i].Set( i );
		}

	}
	public override void OnExit ()
	{
		base.OnExit ();
		bg.SetActiveRecursively( false );
	}
	#endregion


}
