// Stand-in for the Unity engine's Object: the live objects of the scene, cloning and destroying them.
// There is no engine here: no scene loading, no frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Clones a GameObject with its children and components; fields of the clones that point inside the
		/// cloned tree point at the clones.
		/// </summary>
		public static Object Instantiate( Object original )
		{
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject) original).Copy( clones );

			foreach( Object clone in clones.Values )
			{
				if( clone is Transform || ! ( clone is Component ) ) continue;

				for( Type type = clone.GetType() ; type != typeof( Object ) ; type = type.BaseType )
				{
					foreach( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					{
						field.SetValue( clone , Relink( field.GetValue( clone ) , clones ) );
					}
				}
			}
			return copy;
		}

		static object Relink( object value , Dictionary<Object, Object> clones )
		{
			Object clone;
			if( value is Object && clones.TryGetValue( (Object) value , out clone ) ) return clone;

			Object[] items = value as Object[];
			if( items == null ) return value;

			Array copy = (Array) items.Clone();
			for( int i = 0 ; i < items.Length ; i++ )
			{
				copy.SetValue( Relink( items[i] , clones ) , i );
			}
			return copy;
		}

		internal Object CloneFields()
		{
			return (Object) MemberwiseClone();
		}

		public static void Destroy( Object obj )
		{
			GameObject gameObject = obj as GameObject;
			if( gameObject != null )
			{
				gameObject.transform.parent = null;
				gameObject.Unregister();
			}
		}

		public static void DontDestroyOnLoad( Object obj )
		{
		}

		/// <summary>
		/// The live GameObjects and components of the given type, active or not.
		/// </summary>
		public static Object[] FindObjectsOfType( Type type )
		{
			List<Object> found = new List<Object>();
			foreach( GameObject gameObject in GameObject.live.ToArray() )
			{
				if( type.IsInstanceOfType( gameObject ) ) found.Add( gameObject );
				found.AddRange( gameObject.GetComponents( type ) );
			}
			return found.ToArray();
		}

		public static Object FindObjectOfType( Type type )
		{
			Object[] found = FindObjectsOfType( type );
			return found.Length > 0 ? found[0] : null;
		}
	}
}
