/// <summary>
/// The game's state, and what a purchase grants.
/// </summary>
public class AppManager
{
	static AppManager instance;

	public static AppManager Instance
	{
		get
		{
			if( instance == null )
			{
				instance = new AppManager();
			}
			return instance;
		}
	}

	public StoreManager StoreManager = StoreManager.Load();
	public ModeManager ModeManager = new ModeManager();
	public StorageManager StorageManager = new StorageManager();
	public PortalData PortalData = new PortalData();

	// Coins and gold of the sale packs 0 to 3 (placeholder amounts); pack 3 is the daily pack.
	static int[] saleCoins = { 20000, 50000, 100000, 5000 };
	static int[] saleGold = { 100, 300, 800, 20 };

	/// <summary>
	/// Ids 0 to 5 are coin packs, 6 to 11 gold packs, of Platform.coinCount.
	/// </summary>
	public void GetPurchase( int id , System.Action callBack )
	{
		if( id < 6 )
		{
			StoreManager.gameData.moneyNum += Platform.coinCount[id];
		}
		else
		{
			StoreManager.gameData.gemNum += Platform.coinCount[id];
		}

		StoreManager.Save();
		if( callBack != null ) callBack();
	}

	public void GetSale( int id , System.Action callBack )
	{
		StoreManager.gameData.moneyNum += saleCoins[id];
		StoreManager.gameData.gemNum += saleGold[id];

		if( id < 3 )
		{
			StoreManager.gameData.SaleData.bought = true;
		}
		else
		{
			StoreManager.gameData.SaleData.dailyTime = Platform.GetServerTime();
		}

		StoreManager.Save();
		if( callBack != null ) callBack();
	}
}
