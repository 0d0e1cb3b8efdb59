/*
 * Lists main or side missions in a scrolling table and shows details for the selected one. Refresh
 * rebuilds the list and selects the first entry, or hides the detail panel when the list is empty.
 * UpdateTask fills in the medals, goals, check marks and name for a level and stores it as
 * CurrentLevel. RestartMissionAction uses CurrentLevel to set the mode manager, log the start, and
 * either load the mission's scene through the loading scene or re-enter its game mode in the
 * current scene.
 */
using UnityEngine;

public class TaskMainMenu : ShellMenu
{

	public GameObject bg;
	public UIVTable table;

	public E_TaskType Type;
	public GameObject itemPrefab;

	public UILabel labelType;
	public UILabel labelName;
	public GameObject[] medal;

	public GameObject[] challenge;
	public UILabel[] labelCha;
	public GameObject[] Check;
	public GameObject RetryButton;

	GameObject Info;

	int			CurrentLevel;

	/// <summary>
	/// Creates an entry from the prefab, gives it the mission number, adds it to the table and
	/// forwards its events to the table object.
	/// </summary>
	void AddTaskItem( int missionNum )
	{
		GameObject newItem = (GameObject) Instantiate( itemPrefab );
		
		if( newItem != null )
		{			
			newItem.GetComponent<MissionItem>().Set( missionNum );
			table.AddItem( newItem , null );
			SetForwardEventsTarget( newItem , table.gameObject );
		}		
	}



	public override void Init()
	{
		base.Init ();
	}

	public override void Refresh ()
	{
		base.Refresh ();

		// Info is the parent of the medal objects; it is hidden when the list is empty and shown
		// again by UpdateTask.
		Info = medal[0].transform.parent.gameObject;

		table.Clear();

		// reset ScrollView to top position
		table.SetScrollY( 0 );

		if( Type == E_TaskType.Main )
		{

			// Main missions list MainNum - 2 entries starting at 0; for example, MainNum 5 gives
			// items 0, 1 and 2.
			for( int i = 0 ; i < AppManager.Instance.StoreManager.gameData.MainNum - 2 ; i++ )
			{
				AddTaskItem ( i );
			}
		}
		else
		{
			// Side missions use data slots 20 to 37 and are listed only after being completed at
			// least once.
			for( int i = 0 ; i < 18 ; i++ )
			{
				if( AppManager.Instance.StoreManager.gameData.MissionData[ 20 + i ].completeNum > 0 )
				{
					AddTaskItem ( 20 + i );
				}
			}
		}
		
		// Selects the first entry if there is one; otherwise clears CurrentLevel to -1 and hides
		// the details.
		if( table.GetItemId(0) != null )
		{
			table.GetItemId(0).GetComponent<MissionItem>().SelectAction();
		}
		else
		{
			CurrentLevel = -1;
			Info.SetActiveRecursively( false );
		}

	}

	public override void OnEnter ()
	{
		bg.SetActiveRecursively( true );
		base.OnEnter ();
		Refresh();

		// The retry button is hidden outside normal mode.
		if( AppManager.Instance.ModeManager.ModeType != E_GameMode.Normal )
		{
			RetryButton.SetActiveRecursively(false);
		}
	}

	void UpdateButton( ControlStateController control )
	{
	}

	public override void OnExit ()
	{
		base.OnExit ();
		bg.SetActiveRecursively( false );
	}

	public void RestartMissionAction()
	{
		// Proceeds only when ShellManager accepts the click.
		if( ShellManager.Instance.ProposeClick(null) )
		{
			AppManager.Instance.ModeManager.ClassNum = -1;

			// A level below 20 is a main mission with MainNum = CurrentLevel + 3, so 4 gives 7 and
			// logs "0-5". Any other level is a side mission with SideNum = CurrentLevel - 19, so
			// 22 gives 3 and logs "1-3".
			if( CurrentLevel <  20 )
			{
				AppManager.Instance.ModeManager.SideNum = -1;
				AppManager.Instance.ModeManager.MainNum = CurrentLevel + 3;
			}
			else
			{
				AppManager.Instance.ModeManager.SideNum = CurrentLevel - 19;
				AppManager.Instance.ModeManager.MainNum = -1;
			}

			if( AppManager.Instance.ModeManager.MainNum != -1 )
			{
				int level = AppManager.Instance.ModeManager.MainNum - 2;
				Platform.FlurryLogEventMap( FlurryTitle.Level , FlurryEvent.LevelStart , "0-" + level );
			}
			else if( AppManager.Instance.ModeManager.SideNum != -1 )
			{
				int level = AppManager.Instance.ModeManager.SideNum;
				Platform.FlurryLogEventMap( FlurryTitle.Level , FlurryEvent.LevelStart , "1-" + level );
			}

			
			// When the mission's scene differs from the loaded one, this stores the restart
			// settings and a PortalData for that scene, then goes through the "loading" scene;
			// otherwise it enters the game mode in place.
			if( Application.loadedLevel != ShellManager.Instance.LevelData.levelScene[CurrentLevel] )
			{
				// Level 0 restarts as the tutorial with MainNum 2, overriding the value set above.
				if( CurrentLevel == 0 )
				{
					AppManager.Instance.ModeManager.MainNum = 2;
					AppManager.Instance.ModeManager.ModeType = E_GameMode.Tutorial;
				}
				else
				{
					AppManager.Instance.ModeManager.ModeType = ShellManager.Instance.LevelData.levelGameMode[ CurrentLevel ];
					AppManager.Instance.ModeManager.LevelNum = ShellManager.Instance.LevelData.levelNum[ CurrentLevel ];
				}

				AppManager.Instance.ModeManager.Restart = true;
				AppManager.Instance.PortalData = new PortalData();
				AppManager.Instance.PortalData.type = ShellManager.Instance.LevelData.levelScene[ CurrentLevel ];
				AppManager.Instance.PortalData.id = 0;
				
				ShellManager.Instance.ShowLoading();	
				Time.timeScale = 1;
				
				Application.LoadLevel( "loading" );
			}
			else
			{
				GameMode mode;

				if( CurrentLevel == 0 )
				{
					AppManager.Instance.ModeManager.MainNum = 2;
					AppManager.Instance.ModeManager.ModeType = E_GameMode.Tutorial;

					mode = GameManager.Instance.GetGameMode( E_GameMode.Tutorial , 0 );
				}
				else
				{
					mode = GameManager.Instance.GetGameMode( ShellManager.Instance.LevelData.levelGameMode[ CurrentLevel ] , ShellManager.Instance.LevelData.levelNum[ CurrentLevel ] );
				}

				GameManager.Instance.BlackBoard.GameModeEnter( mode );
				ShellManager.Instance.RestartMission();
			}
		}
	}

	public void UpdateTask( int level )
	{
		Info.SetActiveRecursively( true );
		CurrentLevel = level;

		if( Type == E_TaskType.Main )
		{
			labelType.text = "MAIN MISSION";
		
			for( int i = 0 ; i < 3 ; i++ )
			{
				medal[i].SetActiveRecursively( false );
			}
		}
		else
		{
			labelType.text = "SIDE MISSION";

			// For side missions, completeNum picks the one medal to show, at index completeNum -
			// 1; for example, 2 shows medal[1], and 0 shows none. Main missions show no medal.
			if( AppManager.Instance.StoreManager.gameData.MissionData[ level ].completeNum == 0 )
			{
				for( int i = 0 ; i < 3 ; i++ )
				{
					medal[i].SetActiveRecursively( false );
				}
			}
			else
			{
				for( int i = 0 ; i < 3 ; i++ )
				{
					medal[i].SetActiveRecursively( false );
				}
				medal[ AppManager.Instance.StoreManager.gameData.MissionData[ level ].completeNum - 1 ].SetActiveRecursively( true );
			}
		}

		// An empty first goal hides both challenge rows, and an empty second goal hides only the
		// second row; check marks are hidden for goals whose completion flag is not set.
		if( GlobeData.TaskFirstGoal[ level ] == string.Empty )
		{
			challenge[0].SetActiveRecursively( false );
			challenge[1].SetActiveRecursively( false );
		}
		else if( GlobeData.TaskSecondGoal[ level ] == string.Empty )
		{
			challenge[1].SetActiveRecursively( false );

			labelCha[0].text = GlobeData.TaskFirstGoal[level];

			if( ! AppManager.Instance.StoreManager.gameData.MissionData[ level ].completeFlag[0] )
			{
				Check[0].SetActiveRecursively(false);
			}
		}
		else
		{
			labelCha[0].text = GlobeData.TaskFirstGoal[level];
			labelCha[1].text = GlobeData.TaskSecondGoal[level];

			if( ! AppManager.Instance.StoreManager.gameData.MissionData[ level ].completeFlag[0] )
			{
				Check[0].SetActiveRecursively(false);
			}

			if( ! AppManager.Instance.StoreManager.gameData.MissionData[ level ].completeFlag[1] )
			{
				Check[1].SetActiveRecursively(false);
			}
		}

		labelName.text = AppManager.Instance.StorageManager.GetMissionName( level );

		// Clears the selection highlight on every listed entry.
		for( int i = 0 ; i < table.GetItemsCount() ; i++ )
		{
			table.GetItemId(i).GetComponent<MissionItem>().selectObj.SetActiveRecursively(false);
		}

		if( AppManager.Instance.ModeManager.ModeType != E_GameMode.Normal )
		{
			RetryButton.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Turns each entry's collider off and back on within one call.
	/// </summary>
	public void UpdateButton()
	{
		int itemSize = table.GetItemsCount();
		
		for( int i = 0 ; i < itemSize ; i++ )
		{			
			table.GetItemInstance( i ).GetComponent<BoxCollider>().enabled = false;
			table.GetItemInstance( i ).GetComponent<BoxCollider>().enabled = true;
		}
	}
}
