/*
 * Shows the saved respect value at index id, 0 to 3, in its label.
 */
using UnityEngine;

public class RepuItem : MonoBehaviour
{
	public UILabel label;

	public void Set( int id )
	{
		label.text = AppManager.Instance.StoreManager.gameData.Respect[id].ToString();
	}
}
