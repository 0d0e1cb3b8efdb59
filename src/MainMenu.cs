/*
 * Runs the main map screen. On entering it turns on ads, refreshes the top currency bar, shows the
 * big map in place of the main camera, and hides the sale and daily-pack offers when game data
 * says they are not active. It also picks at most one pending weapon tutorial and shows a hint
 * hand for it. On exit it marks that tutorial as seen and saves. The remaining public methods open
 * dialogs, and ShowMoreGames also records that the more-games page was viewed.
 */
using UnityEngine;

public class MainMenu : ShellMenu
{
	public GameObject Sale;
	public GameObject SaleLabel;
	public GameObject DailyPack;
	public GameObject DailyLabel;
	public MapBlackBoard map;
	public GameObject RedPoint;
	public GameObject Task;

	public UIAds ads;

	int tutorialId;
	

	
	public override void Init()
	{
	}

	public override void OnEnter ()
	{
		base.OnEnter ();
		ads.IsShow = true;

		ShellManager.Instance.TopMenu.Refresh ();
		MonoInstance<UIPlaying>.Instance.ShowMap ();
		
		GameCamera.Instance.MainCamera.gameObject.SetActiveRecursively( false );
		MiniMapManager.Instance.ShowBigMap ();
		map.Init ();
		
		if( ! AppManager.Instance.StoreManager.gameData.SaleData.IsShow() )
		{
			Sale.SetActiveRecursively(false);
			SaleLabel.SetActiveRecursively(false);
		}

		if( ! AppManager.Instance.StoreManager.gameData.SaleData.IsDaily() )
		{
			DailyLabel.SetActiveRecursively(false);
			DailyPack.SetActiveRecursively(false);
		}
		
		if( AppManager.Instance.StoreManager.settingData.moreGames )
		{
			RedPoint.SetActiveRecursively( false );
		}

		// -1 means no tutorial hint is shown; OnExit reads this value to decide which tutorial
		// flag to set and save.
		tutorialId = -1;
		
		// Checked in the order gloves, bat, sling, so only the first tutorial that is both unseen
		// and unlocked gets the hint; for example, gloves seen and bat unseen and unlocked gives
		// 1.
		if( ! AppManager.Instance.StoreManager.gameData.TutorialGloves && ! AppManager.Instance.StoreManager.gameData.LockGloves )
		{
			tutorialId = 0;
			ShellManager.Instance.TutorialMenu.hand[8].SetActiveRecursively( true );
		}
		else if( ! AppManager.Instance.StoreManager.gameData.TutorialBat && ! AppManager.Instance.StoreManager.gameData.LockBat )
		{
			tutorialId = 1;
			ShellManager.Instance.TutorialMenu.hand[8].SetActiveRecursively( true );
		}
		else if( ! AppManager.Instance.StoreManager.gameData.TutorialSling && ! AppManager.Instance.StoreManager.gameData.LockSling )
		{
			tutorialId = 2;
			ShellManager.Instance.TutorialMenu.hand[8].SetActiveRecursively( true );
		}

		if( QualityManager.CurrentQuality == E_Quality.Low )
		{
			Task.SetActiveRecursively( false );
		}
	}

	public override void OnExit ()
	{
		map.Leave();	
		ads.IsShow = false;
		ads.HideAll();

		if( tutorialId != -1 )
		{
			if( tutorialId == 0 )
			{
				AppManager.Instance.StoreManager.gameData.TutorialGloves = true;
			}
			else if( tutorialId == 1 )
			{
				AppManager.Instance.StoreManager.gameData.TutorialBat = true;
			}
			else
			{
				AppManager.Instance.StoreManager.gameData.TutorialSling = true;
			}

			AppManager.Instance.StoreManager.Save ();

			ShellManager.Instance.TutorialMenu.hand[8].SetActiveRecursively( false );
		}

	}

	/// <summary>
	/// Repeats the sale and daily-pack checks from OnEnter; like OnEnter, it only ever hides these
	/// objects.
	/// </summary>
	public override void Refresh()
	{
		if( ! AppManager.Instance.StoreManager.gameData.SaleData.IsShow() )
		{
			Sale.SetActiveRecursively(false);
			SaleLabel.SetActiveRecursively(false);
		}

		if( ! AppManager.Instance.StoreManager.gameData.SaleData.IsDaily() )
		{
			DailyLabel.SetActiveRecursively(false);
			DailyPack.SetActiveRecursively(false);
		}

	}


	public void UpdateRedPoint()
	{
		RedPoint.SetActiveRecursively(false);
	}

	/// <summary>
	/// Saves the viewed flag before opening the page, so later OnEnter calls keep the red point
	/// hidden.
	/// </summary>
	public void ShowMoreGames()
	{
		AppManager.Instance.StoreManager.settingData.moreGames = true;
		AppManager.Instance.StoreManager.Save();
		UpdateRedPoint();
		Platform.ShowMoreGames ();
	}

	public void ShowSale()
	{
		ShellManager.Instance.ShowDialogSale(AppManager.Instance.StoreManager.gameData.SaleData.id);
	}

	public void ShowDailyPack()
	{
		ShellManager.Instance.ShowDialogSale (3);
	}

	public void ShowLevel()
	{
		ShellManager.Instance.ShowDialogLevel();
	}
}
