using UnityEngine;

/// <summary>
/// A price button of the store: its tap bills the item.
/// </summary>
public class MoneyItem : MonoBehaviour
{
	public int id;
	public System.Action callBack;

	public void OnClick()
	{
		Platform.Billing( id , callBack );
	}
}
