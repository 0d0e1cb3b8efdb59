/*
 * Drives the menu screens through host taps and checks which objects are active, what labels read
 * and what the save folder holds afterwards. Each test sets fields of the fresh GameData or
 * ShellManager from SceneTest before Start, because the scene reads them when Start runs. Taps go
 * through Program.Tap, and the returned string also carries everything logged, which is where the
 * billing and analytics calls are looked for. StoreManager.Load reads the save back from the
 * test's own new folder, so any value found there was written during this test.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MainMenuEntersWithMapOffersAndGlovesTutorialAndSavesOnExit()
	{
		// With default data the main menu is up with the Hand8 pointer, and leaving it below is
		// expected to save TutorialGloves but leave TutorialBat unset.
		Start();

		Assert.True( Shown( "MainMenu" ) && Shown( "MainMenu/Map" ) && Shown( "UIPlaying/Map" ) && Shown( "MiniMap/BigMap" ) );
		Assert.False( Shown( "GameCamera" ) );
		Assert.True( Shown( "MainMenu/Sale" ) && Shown( "MainMenu/DailyPack" ) && Shown( "MainMenu/RedPoint" ) );
		Assert.True( Shown( "Tutorial/Hand8" ) && Shown( "InventoryHeader" ) );

		// Opening more games clears the red point, and this choice is what later saves moreGames
		// as true.
		Tap( "MainMenu ShowMoreGames" );
		Assert.False( Shown( "MainMenu/RedPoint" ) );
		Assert.Contains( "internalBilling(freshman_pack)" , Tap( "MainMenu ShowSale" ) );
		Assert.Contains( "internalBilling(daily_pack)" , Tap( "MainMenu ShowDailyPack" ) );

		// Leaving the main menu for Missions is the exit that saves, and it also hides the
		// tutorial pointer.
		Tap( "MainMenu ShowLevel" );
		Assert.True( Shown( "Missions" ) );
		Assert.False( Shown( "MainMenu" ) || Shown( "MainMenu/Map" ) || Shown( "Tutorial/Hand8" ) );
		StoreManager saved = StoreManager.Load();
		Assert.True( saved.gameData.TutorialGloves && saved.settingData.moreGames );
		Assert.False( saved.gameData.TutorialBat );
	}

	[Fact]
	public void WeaponTutorialGoesToTheFirstUnlockedWeaponNotTaughtAndExitSavesOnlyThen()
	{
		// Gloves already taught and bat locked, so the exit is expected to mark the sling as
		// taught and leave the bat untouched.
		game.TutorialGloves = true;
		game.LockBat = true;
		Start();
		Tap( "MainMenu ShowLevel" );
		StoreManager saved = StoreManager.Load();
		Assert.True( saved.gameData.TutorialSling );
		Assert.False( saved.gameData.TutorialBat );

		// Pointing saves at a new folder lets the last assertion tell whether the second exit
		// wrote anything: LockSling is true in memory, so reading false back means this game was
		// not saved there once the sling is locked and no pointer shows.
		game.LockSling = true;
		Application.persistentDataPath = Application.persistentDataPath + "2";
		Tap( "TopMenu BackAction" );
		Assert.False( Shown( "Tutorial/Hand8" ) );
		Tap( "MainMenu ShowLevel" );
		Assert.False( StoreManager.Load().gameData.LockSling );
	}

	[Fact]
	public void TopBarShowsCurrenciesAndOpensTheirStores()
	{
		// Currency labels show the plain counts, and Back0 shows at first until ChangeMenu false
		// swaps it for Back1.
		game.moneyNum = 7;
		game.gemNum = 3;
		Start();
		Assert.Equal( "7" , Label( "TopMenu/Money" ).text );
		Assert.Equal( "3" , Label( "TopMenu/Gem" ).text );
		Assert.True( Shown( "TopMenu/Back0" ) );
		Assert.False( Shown( "TopMenu/Back1" ) );

		// Store panels replace each other: opening the coin store hides the gold store, and Back
		// returns to the main menu.
		Tap( "TopMenu AddGemAction" );
		Assert.True( Shown( "StoreGold" ) && Shown( "StoreGold/bg" ) );
		Tap( "TopMenu AddMoneyAction" );
		Assert.True( Shown( "StoreCoins" ) );
		Assert.False( Shown( "StoreGold" ) || Shown( "StoreGold/bg" ) );
		Tap( "TopMenu BackAction" );
		Assert.True( Shown( "MainMenu" ) );

		Tap( "TopMenu ChangeMenu false" );
		Assert.True( Shown( "TopMenu/Back1" ) );
		Assert.False( Shown( "TopMenu/Back0" ) );
	}

	[Fact]
	public void StoreBillsTheTappedItemAndGrantsItOnlyWhenTheStoreConfirms()
	{
		Start();
		// Item1 of the coin store reads 13000; tapping it only logs the billing call, so moneyNum
		// stays at 0.
		Tap( "TopMenu AddMoneyAction" );
		Assert.Equal( "13000" , Label( "StoreCoins/Item1/Count" ).text );
		Assert.Contains( "internalBilling(coin_499)" , Tap( "StoreCoins/Item1 OnClick" ) );
		Assert.Equal( 0 , game.moneyNum );
		// A purchase confirmation sent as a tap is refused, so no grant can come from the host;
		// the direct call below plays the store's answer and must both update the label and save
		// 13000.
		Assert.StartsWith( "refused" , Tap( "Platform OnPurchaseSuccess coin_499" ) );

		Platform.Instance.OnPurchaseSuccess( "coin_499" );
		Assert.Equal( "13000" , Label( "TopMenu/Money" ).text );
		Assert.Equal( 13000 , StoreManager.Load().gameData.moneyNum );
	}

	[Fact]
	public void MainMissionListSelectsTheFirstAndRestartsLevelZeroAsTutorialInPlace()
	{
		// With MainNum 5 the list holds three entries and selects the first, Mission 0, with no
		// medal shown.
		game.MainNum = 5;
		Start();
		Tap( "MainMenu ShowLevel" );

		UIVTable table = GameObject.Find( "Missions/Table" ).GetComponent<UIVTable>();
		Assert.Equal( 3 , table.GetItemsCount() );
		Assert.Equal( "Mission 2" , table.GetItemId( 2 ).GetComponent<MissionItem>().label.text );
		Assert.Equal( "MAIN MISSION" , Label( "Missions/Info/Type" ).text );
		Assert.Equal( "Mission 0" , Label( "Missions/Info/Name" ).text );
		Assert.True( table.GetItemId( 0 ).GetComponent<MissionItem>().selectObj.activeSelf );
		Assert.False( table.GetItemId( 1 ).GetComponent<MissionItem>().selectObj.activeSelf );
		Assert.False( Shown( "Missions/Info/Medal0" ) );

		// Restarting level 0 logs LevelStart 0-1 and switches both ModeManager and the blackboard
		// to Tutorial with MainNum 2, starting in place without the Loading screen.
		Assert.Contains( "LevelStart, 0-1" , Tap( "Missions RestartMissionAction" ) );
		ModeManager mode = AppManager.Instance.ModeManager;
		Assert.Equal( E_GameMode.Tutorial , mode.ModeType );
		Assert.Equal( 2 , mode.MainNum );
		Assert.Equal( E_GameMode.Tutorial , GameManager.Instance.BlackBoard.CurrentMode.type );
		Assert.False( Shown( "Missions" ) || Shown( "Loading" ) );
	}

	[Fact]
	public void SideListHoldsCompletedMissionsWithTheirMedalAndGoalRows()
	{
		// The three missions given a completeNum fill the side list, and each shows the medal one
		// below its count: 22 with 2 shows Medal1, 25 with 1 shows Medal0, 27 with 3 shows Medal2.
		game.MissionData[22].completeNum = 2;
		game.MissionData[22].completeFlag[1] = true;
		game.MissionData[25].completeNum = 1;
		game.MissionData[27].completeNum = 3;
		// Rows follow the goals set: 22 has two, 25 one and 27 none, and completeFlag[1] ticks the
		// second row of 22 alone.
		GlobeData.TaskFirstGoal[22] = "Win";
		GlobeData.TaskSecondGoal[22] = "Fast";
		GlobeData.TaskFirstGoal[25] = "Run";
		Start();
		Tap( "Shell ShowMenu SideMissions" );

		Assert.Equal( 3 , GameObject.Find( "SideMissions/Table" ).GetComponent<UIVTable>().GetItemsCount() );
		Assert.Equal( "SIDE MISSION" , Label( "SideMissions/Info/Type" ).text );
		Assert.Equal( "Mission 22" , Label( "SideMissions/Info/Name" ).text );
		Assert.True( Shown( "SideMissions/Info/Medal1" ) );
		Assert.False( Shown( "SideMissions/Info/Medal0" ) || Shown( "SideMissions/Info/Medal2" ) );
		Assert.Equal( "Fast" , Label( "SideMissions/Info/Challenge1/Label" ).text );
		Assert.False( Shown( "SideMissions/Info/Challenge0/Check" ) );
		Assert.True( Shown( "SideMissions/Info/Challenge1/Check" ) );

		Tap( "SideMissions UpdateTask 25" );
		Assert.True( Shown( "SideMissions/Info/Medal0" ) && Shown( "SideMissions/Info/Challenge0" ) );
		Assert.Equal( "Run" , Label( "SideMissions/Info/Challenge0/Label" ).text );
		Assert.False( Shown( "SideMissions/Info/Challenge1" ) );

		Tap( "SideMissions UpdateTask 27" );
		Assert.True( Shown( "SideMissions/Info/Medal2" ) );
		Assert.False( Shown( "SideMissions/Info/Challenge0" ) );
		// GlobeData is static and is not reset between tests, so the goals are cleared here for
		// the tests that follow.
		GlobeData.TaskFirstGoal[22] = GlobeData.TaskSecondGoal[22] = GlobeData.TaskFirstGoal[25] = string.Empty;
	}

	[Fact]
	public void RetryOfALevelInAnotherSceneGoesThroughLoadingOnce()
	{
		// Level 21 is put in scene 2, so the retry is expected to go through Loading and leave the
		// mode flagged as a restart of side mission 2, with MainNum -1 and portal type 2.
		shell.LevelData.levelScene[21] = 2;
		Start();
		Tap( "Shell ShowMenu Missions" );
		Tap( "Missions UpdateTask 21" );
		string log = Tap( "Missions RestartMissionAction" );

		Assert.Contains( "LevelStart, 1-2" , log );
		Assert.Contains( "LoadLevel loading" , log );
		Assert.True( Shown( "Loading" ) );
		ModeManager mode = AppManager.Instance.ModeManager;
		Assert.True( mode.Restart );
		Assert.Equal( 2 , mode.SideNum );
		Assert.Equal( -1 , mode.MainNum );
		Assert.Equal( 21 , mode.LevelNum );
		Assert.Equal( 2 , AppManager.Instance.PortalData.type );

		// While that load is under way, a second retry tap starts nothing more.
		Assert.DoesNotContain( "LevelStart" , Tap( "Missions RestartMissionAction" ) );
	}

	[Fact]
	public void ClassesRespectAndHeadersShowTheirState()
	{
		// Two locked weapons give two lock icons in the header, and the Classes menu hides them.
		game.Respect[2] = 9;
		game.LockBat = true;
		game.LockGloves = true;
		Start();
		Assert.True( Shown( "InventoryHeader/Lock0" ) && Shown( "InventoryHeader/Lock2" ) );
		Assert.False( Shown( "InventoryHeader/Lock1" ) );

		Tap( "Shell ShowMenu Classes" );
		Assert.False( Shown( "InventoryHeader/Lock0" ) || Shown( "InventoryHeader/Lock2" ) );
		Assert.Equal( "CHEMISTRY" , Label( "Classes/Name" ).text );
		// Selecting Class3 moves the Select mark and renames the panel from CHEMISTRY to
		// BASKETBALL.
		Tap( "Classes/Class3 OnClick" );
		Assert.Equal( "BASKETBALL" , Label( "Classes/Name" ).text );
		Assert.True( Shown( "Classes/Class3/Select" ) );
		Assert.False( Shown( "Classes/Class0/Select" ) );

		// Respect[2] of 9 appears on Repu2; each ShowMenu hides the previous menu's background,
		// and Back closes Bundles.
		Tap( "Shell ShowMenu Respect" );
		Assert.False( Shown( "Classes/bg" ) );
		Assert.Equal( "9" , Label( "Respect/Repu2/Label" ).text );

		Tap( "Shell ShowMenu Missions" );
		Assert.True( Shown( "MissionHeader/bg" ) && Shown( "Missions/bg" ) );
		Tap( "Shell ShowMenu Bundles" );
		Assert.True( Shown( "Bundles/bg" ) );
		Assert.False( Shown( "MissionHeader/bg" ) || Shown( "Missions/bg" ) );
		Tap( "TopMenu BackAction" );
		Assert.False( Shown( "Bundles/bg" ) );
	}
}
