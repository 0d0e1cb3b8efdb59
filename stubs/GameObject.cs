// Stand-in for the Unity engine's GameObject: a named node of the scene with its components, shown or
// hidden. Components get Awake as soon as they are added, as in the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();

		List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform;

		public GameObject( string name )
		{
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add( this );
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		public void SetActive( bool value )
		{
			active = value;
		}

		public void SetActiveRecursively( bool value )
		{
			active = value;
			foreach( Transform child in transform.children )
			{
				child.gameObject.SetActiveRecursively( value );
			}
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T) Activator.CreateInstance( typeof( T ) , true );
			component.gameObject = this;
			components.Add( component );
			// Awake runs here even on a hidden object, while Unity waits until the object is first
			// active.
			Send( component , "Awake" );
			return component;
		}

		public Component GetComponent( Type type )
		{
			return components.Find( type.IsInstanceOfType );
		}

		public T GetComponent<T>() where T : Component
		{
			return (T) GetComponent( typeof( T ) );
		}

		public Component[] GetComponents( Type type )
		{
			return components.FindAll( type.IsInstanceOfType ).ToArray();
		}

		/// <summary>
		/// Calls the named method, public or not, on every component that has it.
		/// </summary>
		public void SendMessage( string methodName )
		{
			foreach( Component component in components.ToArray() )
			{
				// A method that no component has is silently skipped, while Unity's SendMessage
				// logs an error by default.
				Send( component , methodName );
			}
		}

		static void Send( Component component , string methodName )
		{
			for( Type type = component.GetType() ; type != null ; type = type.BaseType )
			{
				MethodInfo method = type.GetMethod( methodName , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly , null , Type.EmptyTypes , null );
				if( method != null )
				{
					method.Invoke( component , null );
					return;
				}
			}
		}

		/// <summary>
		/// Finds a GameObject by its path from a root object, "a/b/c", shown or hidden.
		/// </summary>
		public static GameObject Find( string path )
		{
			string[] names = path.Split( new char[] { '/' } , 2 );
			foreach( GameObject root in live.ToArray() )
			{
				// A name with no slash matches only a root object here, while Unity's Find matches
				// an active object of that name at any depth.
				if( root.transform.parent != null || root.name != names[0] ) continue;

				Transform found = names.Length == 1 ? root.transform : root.transform.Find( names[1] );
				if( found != null ) return found.gameObject;
			}
			return null;
		}

		internal GameObject Copy( Dictionary<Object, Object> clones )
		{
			GameObject copy = new GameObject( name );
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			clones[this] = copy;
			clones[transform] = copy.transform;

			foreach( Component component in components )
			{
				if( component is Transform ) continue;
				Component clone = (Component) component.CloneFields();
				copy.components.Add( clone );
				clones[component] = clone;
			}

			foreach( Transform child in transform.children )
			{
				child.gameObject.Copy( clones ).transform.parent = copy.transform;
			}
			return copy;
		}

		internal void Unregister()
		{
			live.Remove( this );
			foreach( Transform child in transform.children )
			{
				child.gameObject.Unregister();
			}
		}
	}
}
