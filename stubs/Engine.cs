// Stand-ins for the Unity engine's plain types and services: Vector3, Rect, Debug, Time, Screen,
// Application, PlayerPrefs and WaitForEndOfFrame. This is a release build for Android on a phone's screen;
// no scene is ever loaded.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x , float y , float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect( float x , float y , float width , float height )
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Debug
	{
		public static bool isDebugBuild = false;

		public static void Log( object message )
		{
			Console.WriteLine( message );
		}

		public static void LogWarning( object message )
		{
			Console.WriteLine( "warning: " + message );
		}
	}

	public class Time
	{
		public static float timeScale = 1;
	}

	public class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum RuntimePlatform
	{
		Android
	}

	public class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The scene the host has loaded.</summary>
		public static int loadedLevel;

		static string dataPath = "save";

		/// <summary>
		/// A writable folder, "save" under the working folder unless set.
		/// </summary>
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory( dataPath ).FullName; }
			set { dataPath = value; }
		}

		public static void LoadLevel( string name )
		{
			Debug.Log( "LoadLevel " + name );
		}
	}

	/// <summary>
	/// A key/value store kept in a file of persistentDataPath, read back on first use.
	/// </summary>
	public class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Path.Combine( Application.persistentDataPath , "PlayerPrefs.txt" ); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if( values == null )
				{
					values = new Dictionary<string, string>();
					if( File.Exists( FilePath ) )
					{
						foreach( string line in File.ReadAllLines( FilePath ) )
						{
							string[] pair = line.Split( new char[] { '\t' } , 2 );
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		public static int GetInt( string key , int defaultValue )
		{
			return Values.ContainsKey( key ) ? int.Parse( Values[key] ) : defaultValue;
		}

		public static string GetString( string key , string defaultValue )
		{
			return Values.ContainsKey( key ) ? Values[key] : defaultValue;
		}

		public static void SetInt( string key , int value )
		{
			Values[key] = value.ToString();
		}

		public static void SetString( string key , string value )
		{
			Values[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach( KeyValuePair<string, string> pair in Values )
			{
				lines.Add( pair.Key + "\t" + pair.Value );
			}
			File.WriteAllLines( FilePath , lines );
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
