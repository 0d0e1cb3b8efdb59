using UnityEngine;

/// <summary>
/// The start of the shell: it inits the menus, shows one at a time with its header, and opens the dialogs
/// that the menus ask for. menus[0] is the main menu.
/// </summary>
public class ShellManager : MonoInstance<ShellManager>
{
	public TopMenu TopMenu;
	public TutorialMenu TutorialMenu;
	public LevelData LevelData = new LevelData();
	public ShellMenu[] menus;
	public GameObject loading;

	[System.NonSerialized]
	public ShellMenu CurrentMenu;
	ShellHeader currentHeader;

	void Start()
	{
		TopMenu.Init();
		foreach( ShellMenu menu in menus )
		{
			menu.Init();
		}

		TopMenu.OnEnter();
		ShowMenu( menus[0] );
	}

	public void ShowMenu( ShellMenu menu )
	{
		CloseMenu();

		if( currentHeader != menu.header )
		{
			if( currentHeader != null )
			{
				currentHeader.OnExit();
			}
			currentHeader = menu.header;
			if( currentHeader != null )
			{
				currentHeader.OnEnter();
			}
		}

		CurrentMenu = menu;
		menu.OnEnter();
		menu.mainController.BringIn();
	}

	void CloseMenu()
	{
		if( CurrentMenu != null )
		{
			CurrentMenu.OnExit();
			CurrentMenu.mainController.Dismiss();
			CurrentMenu = null;
		}
	}

	/// <summary>
	/// Starts the purchase of sale pack id; once bought, the bar and the open menu are refreshed.
	/// </summary>
	public void ShowDialogSale( int id )
	{
		Platform.Billing( 12 + id , RefreshMenus );
	}

	void RefreshMenus()
	{
		TopMenu.Refresh();
		if( CurrentMenu != null )
		{
			CurrentMenu.Refresh();
		}
	}

	public void ShowDialogLevel()
	{
		ShowMenu( System.Array.Find( menus , menu => menu is TaskMainMenu && ((TaskMainMenu) menu).Type == E_TaskType.Main ) );
	}

	public void ShowDialogPurchase( ECurrencyType type , System.Action callBack )
	{
		ShowMenu( System.Array.Find( menus , menu => menu is StorePurchaseMenu && ((StorePurchaseMenu) menu).Type == type ) );
	}

	public bool ProposeClick( GameObject obj )
	{
		return ! loading.activeSelf;
	}

	public void ShowLoading()
	{
		loading.SetActiveRecursively( true );
	}

	/// <summary>
	/// Closes the open menu so that play resumes.
	/// </summary>
	public void RestartMission()
	{
		CloseMenu();
	}
}
