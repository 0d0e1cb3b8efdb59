using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The saved game and settings, in a file of Application.persistentDataPath.
/// </summary>
public class StoreManager
{
	public GameData gameData = new GameData();
	public SettingData settingData = new SettingData();

	static string FilePath
	{
		get { return Path.Combine( Application.persistentDataPath , "save.xml" ); }
	}

	public void Save()
	{
		using( FileStream file = File.Create( FilePath ) )
		{
			new XmlSerializer( typeof( StoreManager ) ).Serialize( file , this );
		}
	}

	/// <summary>
	/// Reads the saved game back, or starts a new one.
	/// </summary>
	public static StoreManager Load()
	{
		if( ! File.Exists( FilePath ) )
		{
			return new StoreManager();
		}

		using( FileStream file = File.OpenRead( FilePath ) )
		{
			return (StoreManager) new XmlSerializer( typeof( StoreManager ) ).Deserialize( file );
		}
	}
}
