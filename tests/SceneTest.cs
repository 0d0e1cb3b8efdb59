using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test loads the example's scene anew, with a new game saved in a folder of its own, and drives it
/// with the host's taps.
/// </summary>
public class SceneTest
{
	protected ShellManager shell;
	protected GameData game;

	public SceneTest()
	{
		Platform.Instance.OnApplicationQuit();
		foreach( GameObject old in UnityEngine.Object.FindObjectsOfType( typeof( GameObject ) ) )
		{
			UnityEngine.Object.Destroy( old );
		}
		Application.persistentDataPath = Path.Combine( Path.GetTempPath() , Path.GetRandomFileName() );
		AppManager.Instance.StoreManager = new StoreManager();
		AppManager.Instance.ModeManager = new ModeManager();
		game = AppManager.Instance.StoreManager.gameData;
		shell = Scene.Build();
		Platform.currentActivity.Call( "setAdsFree" , false );
	}

	protected void Start()
	{
		shell.gameObject.SendMessage( "Start" );
	}

	/// <summary>The tap's answer, with all that was logged on the way.</summary>
	protected string Tap( string line )
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut( log );
		try
		{
			return Program.Tap( line ) + log;
		}
		finally
		{
			Console.SetOut( console );
		}
	}

	protected static bool Shown( string path )
	{
		return GameObject.Find( path ).activeInHierarchy;
	}

	protected static UILabel Label( string path )
	{
		return GameObject.Find( path ).GetComponent<UILabel>();
	}
}
