/*
 * A class button: Set stores an id and a callback, and OnClick passes that id back, so Set must
 * come first.
 */
using UnityEngine;

public class ClassItem : MonoBehaviour
{
	/// <summary>The highlight of the selected class.</summary>
	public Transform select;

	int id;
	System.Action<int> callBack;

	public void Set( int id , System.Action<int> callBack )
	{
		this.id = id;
		this.callBack = callBack;
	}

	public void OnClick()
	{
		callBack( id );
	}
}
