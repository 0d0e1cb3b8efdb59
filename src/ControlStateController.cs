using UnityEngine;

/// <summary>
/// Brings a menu's panel in and dismisses it.
/// </summary>
public class ControlStateController : MonoBehaviour
{
	public System.Action<ControlStateController> OnBringInComplete;

	public void BringIn()
	{
		gameObject.SetActive( true );

		if( OnBringInComplete != null )
		{
			OnBringInComplete( this );
		}
	}

	public void Dismiss()
	{
		gameObject.SetActive( false );
	}
}
