/*
 * Keeps its items as children in the order they were added and destroys them all on Clear, so an
 * index given to GetItemId follows that order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list: each item is put one row below the last.
/// </summary>
public class UIVTable : MonoBehaviour
{
	public float itemHeight;

	List<GameObject> items = new List<GameObject>();

	public void AddItem( GameObject item , object data )
	{
		item.transform.parent = transform;
		// The count is read before the item is added, so with itemHeight 80 the first item sits at
		// y 0 and the third at -160.
		item.transform.localPosition = new Vector3( 0 , - itemHeight * items.Count , 0 );
		items.Add( item );
	}

	public void Clear()
	{
		foreach( GameObject item in items )
		{
			Destroy( item );
		}
		items.Clear();
	}

	public void SetScrollY( float y )
	{
		transform.localPosition = new Vector3( transform.localPosition.x , y , transform.localPosition.z );
	}

	public int GetItemsCount()
	{
		return items.Count;
	}

	public GameObject GetItemId( int i )
	{
		return i < items.Count ? items[i] : null;
	}

	public GameObject GetItemInstance( int i )
	{
		return GetItemId( i );
	}
}
