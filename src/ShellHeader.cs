/*
 * Base for a header shown with menus; ShellManager calls OnEnter and OnExit when the header
 * changes.
 */
using UnityEngine;

public class ShellHeader : MonoBehaviour
{
	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}
}
