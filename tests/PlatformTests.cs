/*
 * Checks Platform's saved daily bonus, its purchase and Android callbacks, and the screenshot
 * coroutine. Purchases are granted by calling OnPurchaseSuccess directly, and any state Platform
 * reads on creation is put into PlayerPrefs before Restart builds a new Platform.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
	/// <summary>
	/// Quits the current Platform and adds a new one on a Platform object, so values put into
	/// PlayerPrefs are read as on a fresh launch.
	/// </summary>
	static void Restart()
	{
		Platform.Instance.OnApplicationQuit();
		new GameObject( "Platform" ).AddComponent<Platform>();
	}

	[Fact]
	public void DailyBonusIsClaimedOnceADayFromTheSavedCount()
	{
		// With a count of -1 and time 0, the tap answers 0, and a claim leaves the count at -1
		// without setting BonusAlreadyGot.
		PlayerPrefs.SetInt( "BonusCount" , -1 );
		PlayerPrefs.SetString( "BonusTime" , "0" );
		Restart();
		Assert.StartsWith( "-> 0\n" , Tap( "Platform GetBonusCount" ) );
		Platform.SetBonusCount();
		Assert.Equal( -1 , Platform.GetBonusCount() );
		Assert.Equal( 0 , Platform.GetBonusAlreadyGot() );

		// Moving the saved time 86400 back from the server's time makes the bonus claimable again:
		// the count reads 1, and the claim sets BonusAlreadyGot and returns the count to -1.
		long yesterday = Platform.GetServerTime() - 86400;
		PlayerPrefs.SetString( "BonusTime" , yesterday.ToString() );
		Restart();
		Assert.Equal( 0 , Platform.GetBonusAlreadyGot() );
		Assert.Equal( 1 , Platform.GetBonusCount() );
		Platform.SetBonusCount();
		Assert.Equal( 1 , Platform.GetBonusAlreadyGot() );
		Assert.Equal( -1 , Platform.GetBonusCount() );
	}

	[Fact]
	public void PurchaseSuccessTellsListenersGrantsGoldAndSetsAdsFreeForPaidPacks()
	{
		Start();
		string bought = null;
		// The listener receives the bought SKU, and gold_199 adds 50 gems without turning on
		// ads-free.
		OnPurcasePackageSuccess listener = sku => bought = sku;
		Platform.Instance.RegisterOnPurchaseListener( listener );
		Platform.Instance.OnPurchaseSuccess( "gold_199" );
		Assert.Equal( "gold_199" , bought );
		Assert.Equal( 50 , game.gemNum );
		Assert.False( Platform.IsAdsFree() );

		// After unregistering, gold_999 leaves bought unchanged, raises gems from 50 to 350 and
		// sets ads-free, so Back then logs no feature view.
		Platform.Instance.UnRegisterOnPurchaseListener( listener );
		Tap( "TopMenu AddGemAction" );
		Tap( "StoreGold/Item2 OnClick" );
		Platform.Instance.OnPurchaseSuccess( "gold_999" );
		Assert.Equal( "gold_199" , bought );
		Assert.Equal( "350" , Label( "TopMenu/Gem" ).text );
		Assert.True( Platform.IsAdsFree() );
		Assert.DoesNotContain( "internalShowFeatureView" , Tap( "TopMenu BackAction" ) );
	}

	[Fact]
	public void BoughtSaleAndDailyPacksAreHiddenFromTheMainMenu()
	{
		// SaleData.id 1 makes the sale bill campus_bundle; buying it hides the sale and turns on
		// ads-free, and the daily pack purchase then hides that offer and saves both currencies.
		game.SaleData.id = 1;
		Start();
		Assert.Contains( "internalBilling(campus_bundle)" , Tap( "MainMenu ShowSale" ) );
		Assert.True( Shown( "MainMenu/Sale" ) );
		Platform.Instance.OnPurchaseSuccess( "campus_bundle" );
		Assert.False( Shown( "MainMenu/Sale" ) || Shown( "MainMenu/SaleLabel" ) );
		Assert.True( Shown( "MainMenu/DailyPack" ) && Platform.IsAdsFree() );

		Tap( "MainMenu ShowDailyPack" );
		Platform.Instance.OnPurchaseSuccess( "daily_pack" );
		Assert.False( Shown( "MainMenu/DailyPack" ) || Shown( "MainMenu/DailyLabel" ) );
		StoreManager saved = StoreManager.Load();
		Assert.Equal( game.moneyNum , saved.gameData.moneyNum );
		Assert.True( saved.gameData.moneyNum > 0 && saved.gameData.gemNum > 0 );
		Assert.False( saved.gameData.SaleData.IsShow() || saved.gameData.SaleData.IsDaily() );
	}

	[Fact]
	public void AndroidCallbacksReachTheirListenersOnce()
	{
		// Each Android callback reaches its listener, and a second completed callback pays no
		// second reward.
		int closed = 0, rewarded = 0;
		Platform.Instance.RegisterFullScreenExitClosedListener( () => closed++ );
		Platform.Instance.HideFullScreenSmallFromAndroid();
		Assert.Equal( 1 , closed );

		Platform.ShowUnityAds( () => rewarded++ );
		Platform.Instance.UnityAdsCallBack( "completed" );
		Platform.Instance.UnityAdsCallBack( "completed" );
		Assert.Equal( 1 , rewarded );

		Platform.SetNotificationStatus( false );
		Assert.False( Platform.IsNotificationOn() );
		Platform.SetNotificationStatus( true );
		Assert.Contains( "flurryLogEventMap(View, MoreGame, MoreGame)" , Tap( "Platform ShowMoreGames" ) );
	}

	[Fact]
	public void ScreenshotIsWrittenAsAPngFile()
	{
		string path = null;
		// No frame loop runs, so the coroutine is stepped with MoveNext to its end; the callback
		// hands over the written path, which must start with the PNG signature and lie in the
		// test's folder.
		IEnumerator steps = Platform.Instance.TakeScreenshot( null , written => path = written );
		while( steps.MoveNext() )
		{
		}
		byte[] png = File.ReadAllBytes( path );
		Assert.Equal( new byte[] { 0x89 , (byte) 'P' , (byte) 'N' , (byte) 'G' } , png[..4] );
		Assert.StartsWith( Application.persistentDataPath , path );
	}
}
