using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The host's part, as the engine would do it: loads the scene, sends Start to the shell, then delivers the
/// taps read from standard input, one a line, and prints what changed on the screen after each.
/// </summary>
public class Program
{
	static void Main()
	{
		ShellManager shell = Scene.Build();
		Dictionary<object, string> loaded = Snapshot();
		shell.gameObject.SendMessage( "Start" );
		Console.Write( Changes( loaded ) );

		string line;
		while( ( line = Console.ReadLine() ) != null )
		{
			if( line.Trim().Length == 0 ) continue;
			Console.WriteLine( "> " + line );
			try
			{
				Console.Write( Tap( line ) );
			}
			catch( Exception e )
			{
				Console.WriteLine( "error: " + ( e.InnerException ?? e ).Message );
			}
		}
	}

	/// <summary>
	/// "object/path Method [args]": calls that public method on a component of the object; a "quoted text"
	/// is one argument. Returns the answer and what changed on the screen.
	/// </summary>
	public static string Tap( string line )
	{
		List<string> words = new List<string>();
		foreach( Match word in Regex.Matches( line , "\"[^\"]*\"|\\S+" ) )
		{
			words.Add( word.Value.Trim( '"' ) );
		}

		if( words[1] == "OnPurchaseSuccess" )
		{
			return "refused: only the store confirms a purchase\n";
		}

		GameObject target = GameObject.Find( words[0] );
		if( target == null )
		{
			return "no object " + words[0] + "\n";
		}

		Dictionary<object, string> before = Snapshot();
		foreach( Component component in target.GetComponents( typeof( Component ) ) )
		{
			foreach( MethodInfo method in component.GetType().GetMethods() )
			{
				ParameterInfo[] parameters = method.GetParameters();
				if( method.Name != words[1] || parameters.Length < words.Count - 2 ) continue;

				object[] args = new object[parameters.Length];
				for( int i = 0 ; i < parameters.Length ; i++ )
				{
					args[i] = i + 2 < words.Count ? Convert( words[i + 2] , parameters[i].ParameterType ) : parameters[i].DefaultValue;
				}

				object result = method.Invoke( method.IsStatic ? null : component , args );
				string answer = string.Empty;
				if( result is IEnumerator )
				{
					IEnumerator steps = (IEnumerator) result;
					while( steps.MoveNext() )
					{
					}
				}
				else if( method.ReturnType != typeof( void ) )
				{
					answer = "-> " + result + "\n";
				}
				return answer + Changes( before );
			}
		}
		return "no method " + words[1] + " on " + words[0] + "\n";
	}

	static object Convert( string word , Type type )
	{
		if( word == "null" ) return null;
		if( type.IsEnum ) return Enum.Parse( type , word );
		if( type == typeof( GameObject ) ) return GameObject.Find( word );
		if( typeof( Component ).IsAssignableFrom( type ) ) return GameObject.Find( word ).GetComponent( type );
		if( type == typeof( Vector3 ) )
		{
			string[] xyz = word.Split( ',' );
			return new Vector3( float.Parse( xyz[0] , CultureInfo.InvariantCulture ) , float.Parse( xyz[1] , CultureInfo.InvariantCulture ) , float.Parse( xyz[2] , CultureInfo.InvariantCulture ) );
		}
		return System.Convert.ChangeType( word , type , CultureInfo.InvariantCulture );
	}

	/// <summary>
	/// What is on the screen: each object shown or hidden, and each label's text.
	/// </summary>
	static Dictionary<object, string> Snapshot()
	{
		Dictionary<object, string> screen = new Dictionary<object, string>();
		foreach( GameObject shown in UnityEngine.Object.FindObjectsOfType( typeof( GameObject ) ) )
		{
			screen[shown] = shown.activeSelf ? "shown" : "hidden";
		}
		foreach( UILabel label in UnityEngine.Object.FindObjectsOfType( typeof( UILabel ) ) )
		{
			screen[label] = "\"" + label.text + "\"";
		}
		return screen;
	}

	/// <summary>
	/// The objects shown or hidden since before, but for those whose parent changed alike, and the labels
	/// whose text changed.
	/// </summary>
	static string Changes( Dictionary<object, string> before )
	{
		Dictionary<object, string> after = Snapshot();
		StringBuilder changes = new StringBuilder();
		foreach( KeyValuePair<object, string> now in after )
		{
			GameObject shown = now.Key as GameObject;
			Transform node = shown != null ? shown.transform : ((UILabel) now.Key).transform;
			if( ! Changed( before , after , now.Key ) ) continue;
			if( shown != null && node.parent != null && Changed( before , after , node.parent.gameObject ) ) continue;

			changes.AppendLine( "  " + PathOf( node ) + " " + now.Value );
		}
		return changes.ToString();
	}

	static bool Changed( Dictionary<object, string> before , Dictionary<object, string> after , object key )
	{
		string was;
		before.TryGetValue( key , out was );
		return was != after[key];
	}

	static string PathOf( Transform node )
	{
		return node.parent == null ? node.gameObject.name : PathOf( node.parent ) + "/" + node.gameObject.name;
	}
}
