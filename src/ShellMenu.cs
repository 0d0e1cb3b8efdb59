using UnityEngine;

public abstract class ShellMenu : MonoBehaviour
{
	public ControlStateController mainController;
	/// <summary>The header shown with this menu; null for none.</summary>
	public ShellHeader header;

	public virtual void Init()
	{
	}

	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}

	public virtual void Refresh()
	{
	}

	/// <summary>
	/// The item's events go on to target.
	/// </summary>
	public void SetForwardEventsTarget( GameObject item , GameObject target )
	{
		item.AddComponent<UIForwardEvents>().target = target;
	}
}
