/*
 * Builds the game scene in code and returns the ShellManager; the host sends it Start afterwards.
 * Objects are made by path: Make splits off the last name and places the new object under the
 * object found at the rest of the path. Each parent must therefore be built before its children,
 * so the order of calls here matters. Add puts one component on a newly made shown object, Many
 * makes numbered siblings, and Menu adds a hidden panel with a ControlStateController and a
 * header. Build then fills the fields of the managers and menus with these objects, ending with
 * shell.menus.
 */
using UnityEngine;

/// <summary>
/// The game scene (scene 1), built in code as the engine would load it: every menu with its children and
/// fields, the Platform object, the cameras and the managers. There is no art.
/// </summary>
public class Scene
{
	public static ShellManager Build()
	{
		Application.loadedLevel = 1;

		Add<Platform>( "Platform" );
		Camera camera = Add<Camera>( "GameCamera" );
		camera.gameObject.AddComponent<GameCamera>().MainCamera = camera;
		Camera.main = camera;
		UICamera.currentCamera = Add<Camera>( "UICamera" );
		Add<MiniMapManager>( "MiniMap" ).bigMap = Make( "MiniMap/BigMap" , false );
		Add<UIPlaying>( "UIPlaying" ).map = Make( "UIPlaying/Map" , false );
		Add<GameManager>( "GameManager" );
		Add<BackKeyManager>( "BackKeyManager" );

		// Awake runs as the component is added and sets ShellManager.Instance at once; Start waits
		// for the host's message, so every field set below is in place before Start inits the
		// menus.
		ShellManager shell = Add<ShellManager>( "Shell" );
		shell.loading = Make( "Loading" , false );
		shell.TopMenu = Add<TopMenu>( "TopMenu" );
		shell.TopMenu.money = Add<UILabel>( "TopMenu/Money" );
		shell.TopMenu.gem = Add<UILabel>( "TopMenu/Gem" );
		// Many names siblings by adding the index to the path, giving Back0 and Back1, both shown.
		shell.TopMenu.backButton = Many( "TopMenu/Back" , 2 , true );
		shell.TutorialMenu = Add<TutorialMenu>( "Tutorial" );
		shell.TutorialMenu.hand = Many( "Tutorial/Hand" , 9 , false );
		BuildTalk();

		MissionHeader missionHeader = Add<MissionHeader>( "MissionHeader" );
		missionHeader.bg = Make( "MissionHeader/bg" , false );
		StoreHeader storeHeader = Add<StoreHeader>( "StoreHeader" );
		InventoryHeader inventoryHeader = Add<InventoryHeader>( "InventoryHeader" );
		inventoryHeader.LockObj = Many( "InventoryHeader/Lock" , 3 , false );

		// The main menu shows the inventory header; the classes and respect menus pass no header,
		// so ShowMenu exits any current header for them.
		MainMenu main = Menu<MainMenu>( "MainMenu" , inventoryHeader );
		main.Sale = Make( "MainMenu/Sale" , true );
		main.SaleLabel = Make( "MainMenu/SaleLabel" , true );
		main.DailyPack = Make( "MainMenu/DailyPack" , true );
		main.DailyLabel = Make( "MainMenu/DailyLabel" , true );
		main.map = Add<MapBlackBoard>( "MainMenu/Map" );
		// Add always makes a shown object, so the map has to be hidden afterwards.
		main.map.gameObject.SetActive( false );
		main.RedPoint = Make( "MainMenu/RedPoint" , true );
		main.Task = Make( "MainMenu/Task" , true );
		main.ads = Add<UIAds>( "MainMenu/Ads" );

		// A single shown root object, handed to both mission menus as their itemPrefab.
		MissionItem item = Add<MissionItem>( "MissionItem" );
		item.gameObject.AddComponent<BoxCollider>();
		item.selectObj = Make( "MissionItem/Select" , false );
		item.label = Add<UILabel>( "MissionItem/Label" );

		TaskClassMenu classes = Menu<TaskClassMenu>( "Classes" , null );
		classes.bg = Make( "Classes/bg" , false );
		classes.labelName = Add<UILabel>( "Classes/Name" );
		classes.labelDes = Add<UILabel>( "Classes/Description" );
		classes.classArry = new ClassItem[4];
		for( int i = 0 ; i < 4 ; i++ )
		{
			classes.classArry[i] = Add<ClassItem>( "Classes/Class" + i );
			classes.classArry[i].select = Make( "Classes/Class" + i + "/Select" , false ).transform;
		}

		TaskRespectMenu respect = Menu<TaskRespectMenu>( "Respect" , null );
		respect.bg = Make( "Respect/bg" , false );
		respect.repuArry = new RepuItem[4];
		for( int i = 0 ; i < 4 ; i++ )
		{
			respect.repuArry[i] = Add<RepuItem>( "Respect/Repu" + i );
			respect.repuArry[i].label = Add<UILabel>( "Respect/Repu" + i + "/Label" );
		}

		StoreBundleMenu bundles = Menu<StoreBundleMenu>( "Bundles" , storeHeader );
		bundles.bg = Make( "Bundles/bg" , false );

		// Eight menus, and index 0 must stay the main menu, which Start shows first and
		// BackKeyManager returns to. ShowDialogLevel picks the first Main TaskMainMenu, here
		// Missions, and ShowDialogPurchase picks the store for the asked currency.
		shell.menus = new ShellMenu[] { main , Missions( "Missions" , E_TaskType.Main , missionHeader , item.gameObject ) ,
			Missions( "SideMissions" , E_TaskType.Side , missionHeader , item.gameObject ) , classes , respect , bundles ,
			Store( "StoreCoins" , ECurrencyType.SOFT , storeHeader ) , Store( "StoreGold" , ECurrencyType.HARD , storeHeader ) };
		return shell;
	}

	static void BuildTalk()
	{
		// Talk0 and Talk1 are built alike, each with eight Npc objects, one for each name in
		// GlobeData.TalkNpcName; TalkMenu is added only after all the children exist.
		Make( "Talk" , true );
		for( int i = 0 ; i < 2 ; i++ )
		{
			Make( "Talk/Talk" + i , false );
			Add<UILabel>( "Talk/Talk" + i + "/LabelInfo" ).width = 600;
			Add<UILabel>( "Talk/Talk" + i + "/LabelName" );
			Make( "Talk/Talk" + i + "/bg" , true );
			Many( "Talk/Talk" + i + "/bg/Npc" , 8 , true );
		}
		Make( "Talk/Talk2" , false );
		Add<UILabel>( "Talk/Talk2/Label" );
		Make( "Talk/bg" , false );
		GameObject.Find( "Talk" ).AddComponent<TalkMenu>();
	}

	static TaskMainMenu Missions( string name , E_TaskType type , ShellHeader header , GameObject itemPrefab )
	{
		TaskMainMenu menu = Menu<TaskMainMenu>( name , header );
		menu.Type = type;
		menu.itemPrefab = itemPrefab;
		menu.bg = Make( name + "/bg" , false );
		menu.table = Add<UIVTable>( name + "/Table" );
		// Rows are 80 apart, so the table puts item n at y -80n.
		menu.table.itemHeight = 80;
		Make( name + "/Info" , true );
		menu.labelType = Add<UILabel>( name + "/Info/Type" );
		menu.labelName = Add<UILabel>( name + "/Info/Name" );
		menu.medal = Many( name + "/Info/Medal" , 3 , false );
		menu.challenge = Many( name + "/Info/Challenge" , 2 , true );
		// The Challenge0 and Challenge1 parents come from the Many call above, which must run
		// first for these paths to resolve.
		menu.labelCha = new UILabel[] { Add<UILabel>( name + "/Info/Challenge0/Label" ) , Add<UILabel>( name + "/Info/Challenge1/Label" ) };
		menu.Check = new GameObject[] { Make( name + "/Info/Challenge0/Check" , true ) , Make( name + "/Info/Challenge1/Check" , true ) };
		menu.RetryButton = Make( name + "/Info/Retry" , true );
		return menu;
	}

	static StorePurchaseMenu Store( string name , ECurrencyType type , ShellHeader header )
	{
		StorePurchaseMenu menu = Menu<StorePurchaseMenu>( name , header );
		menu.Type = type;
		menu.bg = Make( name + "/bg" , false );
		menu.labelNum = new UILabel[6];
		menu.moneyItem = new MoneyItem[6];
		for( int i = 0 ; i < 6 ; i++ )
		{
			menu.moneyItem[i] = Add<MoneyItem>( name + "/Item" + i );
			menu.moneyItem[i].gameObject.AddComponent<BoxCollider>();
			menu.labelNum[i] = Add<UILabel>( name + "/Item" + i + "/Count" );
		}
		return menu;
	}

	/// <summary>
	/// A menu's panel starts hidden; its controller brings it in.
	/// </summary>
	static T Menu<T>( string name , ShellHeader header ) where T : ShellMenu
	{
		T menu = Add<T>( name );
		menu.gameObject.SetActive( false );
		menu.mainController = menu.gameObject.AddComponent<ControlStateController>();
		menu.header = header;
		return menu;
	}

	static GameObject Make( string path , bool active )
	{
		// For Classes/Class2/Select the cut falls at the last slash, so the object is named Select
		// and placed under Classes/Class2. That parent must already exist, or Find gives null and
		// .transform throws. A path with no slash gives cut -1 and a root object.
		int cut = path.LastIndexOf( '/' );
		GameObject made = new GameObject( path.Substring( cut + 1 ) );
		if( cut > 0 )
		{
			made.transform.parent = GameObject.Find( path.Substring( 0 , cut ) ).transform;
		}
		// Only this object's own flag is set; children made later keep their own.
		made.SetActive( active );
		return made;
	}

	static T Add<T>( string path ) where T : Component
	{
		return Make( path , true ).AddComponent<T>();
	}

	static GameObject[] Many( string path , int count , bool active )
	{
		GameObject[] made = new GameObject[count];
		for( int i = 0 ; i < count ; i++ )
		{
			made[i] = Make( path + i , active );
		}
		return made;
	}
}
