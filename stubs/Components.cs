// Stand-ins for the Unity engine's components: Component, Behaviour, MonoBehaviour, Transform, Camera and
// BoxCollider. There is no renderer: a camera hands points on unchanged.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Unlike Unity, whose GetComponentInParent skips inactive objects by default, this stub
		/// walks the parents without looking at whether they are active, so it can return a
		/// component on an inactive object.
		/// </summary>
		public T GetComponentInParent<T>() where T : Component
		{
			for( Transform node = transform ; node != null ; node = node.parent )
			{
				T found = node.GetComponent<T>();
				if( found != null ) return found;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentNode;

		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentNode; }
			set
			{
				if( parentNode != null ) parentNode.children.Remove( this );
				parentNode = value;
				if( value != null ) value.children.Add( this );
			}
		}

		/// <summary>
		/// Finds a descendant by its path of child names, "a/b".
		/// </summary>
		public Transform Find( string path )
		{
			Transform found = this;
			foreach( string childName in path.Split( '/' ) )
			{
				found = found.children.Find( child => child.gameObject.name == childName );
				if( found == null ) return null;
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main;

		public Vector3 WorldToScreenPoint( Vector3 position )
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint( Vector3 position )
		{
			return position;
		}
	}

	public class BoxCollider : Behaviour
	{
	}
}
