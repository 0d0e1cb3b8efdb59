/*
 * Bridges the game to its Android host activity and keeps a daily bonus counter. A single
 * component that survives scene loads is found or created on demand. On Awake it gets the current
 * Android activity, loads the bonus state from PlayerPrefs and passes the SKU list to native
 * billing. Almost every static method calls a named Java method on that activity and returns a
 * fixed fallback when no activity is held, which is always the case in debug builds. Purchases go
 * out through Billing and come back through OnPurchaseSuccess, which grants goods through
 * AppManager with the callback that Billing stored.
 */
using UnityEngine;
using System.Collections;
using System;

public class Platform : MonoBehaviour {
	
	/// <summary>
	/// Seconds per day, used to turn server time into whole day numbers by integer division.
	/// </summary>
	private const long XDAY = 86400;
	
	/// <summary>
	/// The index in this array is the purchase id used by Billing and OnPurchaseSuccess: ids 0–11
	/// go to AppManager.GetPurchase, and ids 12–15 go to GetSale with 12 subtracted. coinCount and
	/// adsFree line up with this array entry for entry. The whole list is joined with '#' and sent
	/// to native billing in CreateBilling.
	/// </summary>
	public static string[] coinSkus = new string[] { "coin_199","coin_499","coin_999","coin_1999","coin_4999","coin_9999" ,
		"gold_199","gold_499","gold_999","gold_1999","gold_4999","gold_9999",
		"freshman_pack","campus_bundle","bully_pack","daily_pack"};
	public static int[] coinCount = new int[] { 5000, 13000, 30000, 65000, 170000, 350000,
								   50, 130, 300, 650, 1700, 3500, 1, 1, 1, 1};
	public static string[] moneyNum = new string[] {
					"$1.99", "$4.99", "$9.99", "$19.99", "$49.99", "$99.99"
					};
	
	/// <summary>
	/// Says whether buying the SKU at the same index also turns off ads. OnPurchaseSuccess checks
	/// it.
	/// </summary>
	public static bool[] adsFree = new bool[] {
					false, true, true, true, true, true,
					false, true, true, true, true, true, 
					true, true, true, false
					};

    /// <summary>
    /// Multicast delegates: each Register adds one handler and each UnRegister removes one.
    /// </summary>
    private OnPurcasePackageSuccess onPurcasePackageSuccess;
    private OnFullSCreenExitClosedListener onFullSCreenExitClosed;

    public void RegisterOnPurchaseListener(OnPurcasePackageSuccess listener) {
        this.onPurcasePackageSuccess += listener;
    }

    public void UnRegisterOnPurchaseListener(OnPurcasePackageSuccess listener) {
        this.onPurcasePackageSuccess -= listener;
    }

    public void RegisterFullScreenExitClosedListener(OnFullSCreenExitClosedListener action) {
        this.onFullSCreenExitClosed += action;
    }

    public void UnRegisterFullScreenExitClosedListener(OnFullSCreenExitClosedListener action) {
        this.onFullSCreenExitClosed -= action;
    }

    /// <summary>
    /// Notifies registered listeners first, then looks the SKU up in coinSkus. An unknown SKU only
    /// reaches the listeners. For a match it may set ads-free, then grants the goods through
    /// AppManager with the static CallBack last stored by Billing. For example, 'bully_pack' is
    /// index 14, so it calls GetSale(2, CallBack).
    /// </summary>
    public void OnPurchaseSuccess(string skuId) {
        Debug.Log("on purchase success: " + skuId);
        // A null SKU returns before the listeners run, so it is ignored entirely.
        if (skuId == null) {
            return;
        }

        if(onPurcasePackageSuccess != null) {
            onPurcasePackageSuccess(skuId);
        }

        for (int i = 0; i < coinSkus.Length; i++) {
            if (skuId.Equals(coinSkus[i])) {
                if (adsFree[i]) {
                    SetAdsFree();
                }
                if (i < 12) {
                    AppManager.Instance.GetPurchase(i, CallBack);
                } else if (i < 16) {
                    AppManager.Instance.GetSale(i - 12, CallBack);
                }
                break;

            }
        }
    }

    /// <summary>
    /// Only invokes the exit-closed listeners, if any are registered.
    /// </summary>
    public void HideFullScreenSmallFromAndroid() {
        Debug.Log("hide fullScreen small");
        if (onFullSCreenExitClosed != null) {
            onFullSCreenExitClosed();
        }
    }


	private static Platform _instance;
			
	/// <summary>
	/// Returns the live instance. It searches the scene first and otherwise creates a GameObject
	/// named Platform. Adding the component runs Awake, which does the native setup.
	/// </summary>
	public static Platform Instance { 
		get { 
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(Platform)) as Platform;
				if (_instance == null) {
					_instance = new GameObject("Platform").AddComponent<Platform>();
					DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance; 
		} 
	}
	
	/// <summary>
	/// Keeps the first instance and destroys later duplicates before they run any setup. Init must
	/// run before InitDailyBonus and CreateBilling, because both only reach native code once
	/// currentActivity is set.
	/// </summary>
	void Awake() {
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad(gameObject);
		} else {
			if (this != _instance) {
				Debug.LogWarning("There is already an instance created (" + _instance.name + "). Destroying new one.");
				Destroy(this.gameObject);
				return;
			}
		}
		Debug.Log("Platform Awake========");
		Init();
        InitDailyBonus();
		CreateBilling();
	}
	
	public void Test(){
		Debug.Log("platform shit!");
	}
	
	public static AndroidJavaClass jc = null;
	public static AndroidJavaObject currentActivity = null;
	
	void Init () {
		Debug.Log("**************Platform Unity Init:" + Debug.isDebugBuild);
        // In debug builds the activity stays null, so every native call below is skipped and its
        // fallback value is used.
        if (Debug.isDebugBuild) {
            currentActivity = null;
            return;
        }
        // The activity is fetched only once; later Init calls reuse it.
        if (currentActivity == null) {
		    jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
		Debug.Log("**************Platform Unity InitX:" + currentActivity);
	}
	
	public void CreateBilling(){
		Debug.Log("Platform creteBilling");
        if (currentActivity != null) {
		    currentActivity.Call("internalCreateBilling", string.Join("#", coinSkus));
        }
	}
	
	/// <summary>
	/// Shared completion action for the latest Billing call. A new Billing call replaces it, and
	/// OnPurchaseSuccess passes it on to AppManager.
	/// </summary>
	public static System.Action CallBack;
	
	/// <summary>
	/// Off Android, the goods are granted at once, using the same id-to-AppManager mapping as
	/// OnPurchaseSuccess. On Android, only the SKU is sent to the activity, and granting waits for
	/// OnPurchaseSuccess. On Android, id must be a valid index into coinSkus, or the array lookup
	/// throws.
	/// </summary>
	public static void Billing(int id, System.Action action){
		
		CallBack = action;
		if (Application.platform != RuntimePlatform.Android) {
            if (id < 12) {
                AppManager.Instance.GetPurchase(id, CallBack);
            } else if (id < 16) {
                AppManager.Instance.GetSale(id - 12, CallBack);
            }
		} else {
			string skuId = coinSkus[id];
            if (currentActivity != null) {
			    currentActivity.Call("internalBilling", skuId);
            }
		}
	}
	
	public static void ShowFeatureView() {
        if (currentActivity != null) {
		    currentActivity.Call("internalShowFeatureView");
        }
	}
	
	public static void HideFeatureView() {
        if (currentActivity != null) {
		    currentActivity.Call("internalHideFeatureView");
        }
	}
    
    public static bool IsFullScreenSmallReady() {
        Debug.Log("Platform IsFullScreenSmallReady >_<");
		if (currentActivity != null)
			return currentActivity.Call<bool>("internalIsFulScreenSmallReady");
        else
            return false;
    }

    public static bool IsFullScreenSmallShowing() {
        Debug.Log("Platform IsFullScreenSmallShowing >_<");
		if (currentActivity != null)
			return currentActivity.Call<bool>("internalIsFullScreenSmallShowing");
        else
            return false;
    }

    public static void ShowFullScreenExitSmall() {
        Debug.Log("Platform ShowFullScreenExitSmall >_<");
        FlurryLogEventMap(FlurryTitle.View, FlurryEvent.Ads, "Ads");
		if (currentActivity != null)
			currentActivity.Call("internalShowFullScreenExitSmall");
    }

	public static void ShowFullScreenSmall() {
		Debug.Log("Platform ShowFullScreenSmall >_<");
        FlurryLogEventMap(FlurryTitle.View, FlurryEvent.Ads, "Ads");
		if (currentActivity != null)
			currentActivity.Call("internalShowFullScreenSmall");
	}

    public static void HideFullScreenSmall() {
        Debug.Log("Platform HideFullScreenSmall >_<");
		if (currentActivity != null)
			currentActivity.Call("internalHideFullScreenSmall");
    }

	public static bool IsAdsFree() {
        Debug.Log("Platform IsAdsFree >_<" + currentActivity);
		if (currentActivity != null)
			return currentActivity.Call<bool>("internalIsAdsFree");
        else
            return false;
	}

	public static void SetAdsFree(){
        Debug.Log("Platform SetAdsFree >_<" + currentActivity);
		if (currentActivity != null)
			currentActivity.Call("setAdsFree", true);
	}

    /// <summary>
    /// Returns -1 when there is no activity.
    /// </summary>
    public static long GetTimeLeft() {
		if (currentActivity != null)
			return currentActivity.Call<long>("internalGetTimeLeft");
        else
            return -1;
    }
    
	public static void HideFakeLoading() {
        Debug.Log("Platform HideFaceLoading >_<" + currentActivity);
		if (currentActivity != null)
			currentActivity.Call("internalHideFakeLoading");
	}

    /// <summary>
    /// Returns -1 without an activity. The bonus methods treat any value &lt;= 0 as an unknown
    /// time.
    /// </summary>
    public static long GetServerTime() {
		Debug.Log("Platform GetServerTime >_<");
        if (currentActivity != null)
		    return currentActivity.Call<long>("internalGetServerTime");
        else
            return -1;
    }
    
	public static void ShowMoreGames() {
		Debug.Log("Platform ShowMoreGames >_<");
		if (currentActivity != null)
			currentActivity.Call("internalMoreGames");
        FlurryLogEventMap(FlurryTitle.View, FlurryEvent.MoreGame, "MoreGame");
	}
	
	public static void Rating() {
		Debug.Log("Platform Rating >_<");
		MakeSureInstance();
        if (currentActivity != null)
		    currentActivity.Call("internalRating");
	}

    /// <summary>
    /// Makes sure the component exists, creating it through Instance if needed. Test is called only
    /// to touch the instance.
    /// </summary>
    private static void MakeSureInstance() {
        if (_instance != null) return;
        Instance.Test();
    }

    /// <summary>
    /// Falls back to true, so without an activity the network is taken as available.
    /// </summary>
    public static bool CheckNetworkAccess() {
        Debug.Log("platform CheckNetworkAccess");
        if (currentActivity != null)
            return currentActivity.Call<bool>("CheckNetworkAccess");
        else
            return true;
    }

    public static void FlurryLogEvent(string eventName) {
        if (currentActivity != null)
            currentActivity.Call("flurryLogEvent", eventName);
    }

    public static void FlurryLogEventMap(string title, string name, string value) {
        if (currentActivity != null)
            currentActivity.Call("flurryLogEventMap", title, name, value);
    }

    /// <summary>
    /// -1 means no bonus was ever claimed, which is the PlayerPrefs default in InitDailyBonus.
    /// Otherwise it holds the number of the latest claim, starting at 0. bonusTime holds the server
    /// time of the latest claim as a decimal string.
    /// </summary>
    private static int bonusCount = 0;
    private static string bonusTime = "0";

    private static void InitDailyBonus() {
        bonusCount = PlayerPrefs.GetInt("BonusCount", -1);
        bonusTime = PlayerPrefs.GetString("BonusTime", "0");
        SetAlreadyNum();
    }

    public static int GetBonusAlreadyGot() {
        return bonusCount;
    }

	//返回值代表能领取第几次的奖励
    public static int GetBonusCount() {
        // Returns -1 when server time is unknown or a claim was already made in the current day, 0
        // when nothing was ever claimed, and bonusCount + 1 otherwise. Days are compared as whole
        // XDAY buckets. For example, last = 100000 (day 1) and now = 180000 (day 2) give days = 1,
        // so with bonusCount 3 the result is 4. Two times in the same day give days = 0 and a
        // result of -1.
        long now = GetServerTime();
        if (now <= 0) return -1;
        long lastTime = 0;
        // A stored time that cannot be parsed is treated as now, which makes days 0.
        if (!long.TryParse(bonusTime, out lastTime)) {
		    lastTime = now;
        }
        long days = (now / XDAY - lastTime / XDAY);
        Debug.Log("days: " + lastTime + "  " + now + "  " + days +  "   " + bonusCount);

        if (bonusCount == -1)
            return 0;
        return (days < 1) ? -1 : bonusCount + 1;
    }

	//每次领取完奖励之后调用
	//每日奖励时间，每天的0:00:00刷新
    public static void SetBonusCount() {
		// Records a claim. The first claim ever sets bonusCount to 0; later claims increment it
		// only when at least one day bucket has passed, so repeated calls on the same day change
		// nothing. Each of these two branches stores now as the claim time. If server time is
		// unknown, it returns without saving.
		long now = GetServerTime();
        if (now <= 0) return;
        long lastTime = 0;
        if (!long.TryParse(bonusTime, out lastTime)) {
		    lastTime = now;
        }
        long days = (now / XDAY - lastTime / XDAY);
        Debug.Log("days: " + lastTime + "  " + now + "  " + days);

        if (bonusCount == -1) {
            bonusCount = 0;
            bonusTime = now.ToString();
            PlayerPrefs.SetInt("BonusCount", bonusCount);
            PlayerPrefs.SetString("BonusTime", bonusTime);
        } else if (days > 0) {
            bonusCount++;
            bonusTime = now.ToString();
            PlayerPrefs.SetInt("BonusCount", bonusCount);
            PlayerPrefs.SetString("BonusTime", bonusTime);
        }
		// Saves and pushes the count to native code even when no branch changed anything.
		PlayerPrefs.Save();
		SetAlreadyNum();
    }

    public static string GetPhoneModel() {
        if (currentActivity != null)
            return currentActivity.Call<string>("getModel");
        else
            return string.Empty;
    }

    public static void ShareImage(string imagePath, string text, int extraData) {
        if (currentActivity != null)
            currentActivity.Call("shareImage", imagePath, text, extraData);
    }

    public static void ToastLong(string toastString) {
        if (currentActivity != null)
            currentActivity.Call("showToastLong", toastString);
    }

    public static void ToastShort(string toastString) {
        if (currentActivity != null)
            currentActivity.Call("showToastShort", toastString);
    }

    /// <summary>
    /// A coroutine to be run with StartCoroutine. It waits for the end of the frame so the frame is
    /// fully rendered before ReadPixels copies the screen. The PNG is written to persistentDataPath
    /// under a name built from the current file time, and its path is passed to onFinish.
    /// </summary>
    public IEnumerator TakeScreenshot(System.Action onStart, System.Action<string> onFinish) {
        if (onStart != null) onStart();
        yield return new WaitForEndOfFrame();

        ToastLong("Wait a moment, we are taking a photo..");

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] screenshot = tex.EncodeToPNG();
        // The texture is destroyed once encoded, since only the PNG bytes are needed afterwards.
        Destroy(tex);
        string imagePath = Application.persistentDataPath + "/" + DateTime.Now.ToFileTime().ToString() + ".png";
        System.IO.File.WriteAllBytes(imagePath, screenshot);

        if (onFinish != null) onFinish(imagePath);
    }

    public static long GetPhoneMemory() {
        Debug.Log("Platform GetPhoneMemory >_<");
		if (currentActivity != null)
			return currentActivity.Call<long>("getPhoneMemory");
        else {
            return 400;
        }
    }

    public static int GetAPILevel() {
        Debug.Log("Platform GetAPILevel >_<");
		if (currentActivity != null)
			return currentActivity.Call<int>("getAPILevel");
        else {
            return 20;
        }
    }

    public static void SetNotificationStatus(bool isNotificationOn) {
        Debug.Log("Platform SetNotification >_<" + currentActivity);
		if (currentActivity != null)
			currentActivity.Call("setNotificationStatus", isNotificationOn);
    }
	
	public static bool IsNotificationOn() {
        Debug.Log("Platform IsNotificationOn >_<" + currentActivity);
		if (currentActivity != null)
			return currentActivity.Call<bool>("isNotificationOn");
        else
            return true;
	}
	
    /// <summary>
    /// Sends the current bonusCount to the native side.
    /// </summary>
    public static void SetAlreadyNum() {
        Debug.Log("Platform SetAlreadyNum >_<" + currentActivity);
        if (currentActivity != null)
            currentActivity.Call("setAlreadyNum", bonusCount);
    }

    /// <summary>
    /// Clears _instance so that a later access to Instance finds or creates a new component.
    /// </summary>
    public void OnApplicationQuit() {
        Destroy(this.gameObject);
        _instance = null;
    }

    public static void QuitGame() {
        if (currentActivity != null)
            currentActivity.Call("QuitGame");
    }

    /// <summary>
    /// adsAction is stored only when the activity exists, so without one the action never runs.
    /// </summary>
    public static void ShowUnityAds(System.Action action) {
        if (currentActivity != null) {
            currentActivity.Call("ShowRewardVideoUnityAds");
            adsAction = action;
        }
    }

    public static bool IsUnityAdsReady() {
        if (currentActivity != null) {
            return currentActivity.Call<bool>("IsUnityAdsReady");
        } else {
            return false;
        }
    }

    public void UnityAdsIsReadyCallBack() {
    }

    /// <summary>
    /// Runs the stored action once whatever state is reported, then clears it so a repeated
    /// callback does nothing.
    /// </summary>
    public void UnityAdsCallBack(string state) {
        Debug.Log("unity ads callback : " + state);
        if (adsAction != null) {
            adsAction();
            adsAction = null;
        }
    }

    private static Action adsAction;
}
