/*
 * Static bridge from Unity to Android: each Ad method builds a Java class or object by name and
 * calls one method on it, while PlayerPrefs holds per-tag counters. The static constructor seeds
 * the _Max limits that RewardController reads. AdInjectInsertAds decodes a name list from
 * StreamingAssets once and caches it in mBtns. It then calls AdShowFailed whenever the selected
 * object's name appears in that list. InitAndroidCustomAPI creates the persistent receiver object.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AndroidModel{
	
	public static bool isInit = false;
	public static string encodeStr;
	/// <summary>
	/// Runs once before the class is first used and rewrites these limits each run, so stored _Max
	/// values never carry over. RewardController falls back to 5 only for tags not set here.
	/// </summary>
	static AndroidModel()
	{
		PlayerPrefs.SetInt("PileOfCoins_Max", 1);
		PlayerPrefs.SetInt("BagOfCoins_Max", 3);
		PlayerPrefs.SetInt("ChestOfCoins_Max", 5);
		PlayerPrefs.SetInt("DoubleCoins_Max", 3);
	}

	//显示广告
	public static void AdShowBanner(string type){
		AndroidJavaObject activityObject = new AndroidJavaObject("com.mobbanana.asdk.admod.controller.AdsManager");
		activityObject.CallStatic("show", type);

	}

    //显示Toast
    public static void AdShowToast(string msg)
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        // makeText and show are queued through runOnUiThread to run on the Android UI thread. The
        // log line below runs at once, usually before the toast appears.
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            Toast.CallStatic<AndroidJavaObject>("makeText", currentActivity, msg, Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
        }));
        UnityEngine.Debug.Log("xxz "+msg);
    }

	//显示自定义按按钮返回效果
	/// <summary>
	/// 展示相应的回弹广告
	/// </summary>
	public static void AdShowFailed(){
		// Any exception from the Java call is logged and not rethrown, so the caller carries on.
		try
		{
			AndroidJavaObject Obj = new AndroidJavaObject("com.kuaiyouxi.gamepad.sdk.shell.assist.SDKAssist");
			Obj.CallStatic("showLog");
		}
		catch (System.Exception ex)
		{
			UnityEngine.Debug.LogException(ex);
		}
	}
    public static void AdShowVideoAd()
    {
		AndroidJavaObject Obj = new AndroidJavaObject("com.kuaiyouxi.gamepad.sdk.shell.assist.SDKAssist");
		Obj.CallStatic("showVideoAd");
    }
    public static void AdShowReward(string adtype)
    {
        AndroidJavaObject Obj = new AndroidJavaObject("com.kuaiyouxi.gamepad.sdk.shell.assist.SDKAssist");
        Obj.CallStatic("showVideoAd", adtype);
    }
	/// <summary>
	/// Log.e returns an int, hence CallStatic&lt;int&gt;. The message is logged at error level
	/// under the tag xxz.
	/// </summary>
	public static void AdShowLog(string type){
		AndroidJavaClass Obj = new AndroidJavaClass ("android.util.Log");
		Obj.CallStatic<int> ("e","xxz", type);
	}

	/// <summary>
	/// Inits the android custom API.
	/// </summary>
	public static void InitAndroidCustomAPI ()
	{
		// Each call creates another object with the same name. Awake renames it and marks it
		// persistent as well.
		GameObject obj = new GameObject ("AndroidCustomAPI");
		obj.AddComponent <AndroidCustomAPI> ();
		GameObject.DontDestroyOnLoad (obj);
	}
    /// <summary>
    /// 检测是否有激励视频播放：tag: PileOfCoins
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public static bool isRewardLoaded(string tag)
    {
        UnityEngine.Debug.Log("qq  isAvailable");
        // Off Android it returns false without touching JNI. On Android the tag is the single
        // argument of isVideoReady, and that boolean is returned directly.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJNIHelper.debug = false;
            using (AndroidJavaClass jo = new AndroidJavaClass("com.fwunfe.zxky.business.AdBusiness"))
            {
                object[] paralist = new object[1];
                paralist[0] = tag;
                return jo.CallStatic<bool>("isVideoReady", paralist);
            }
        }
        else
        {
            return false;
        }
    }

	/// <summary>
	/// 统计广告请求的次数
	/// </summary>
	/// <param name="tag">Tag.</param>
	public static void AdInjectLog (string tag)
	{
		// GetInt gives 0 for a missing key, so each tag is logged only once, then marked 1 and
		// ignored afterwards.
		int isClickFirst = PlayerPrefs.GetInt (tag);
		if (isClickFirst <= 0) {
			Debug.Log(tag);
			PlayerPrefs.SetInt(tag,1);
		}
	}

	/// <summary>
	/// Ad hide Banner
	/// </summary>
	/// <param name="type">Type.</param>
    public static void AdHideBanner(string type)
    {
        AndroidJavaObject Obj = new AndroidJavaObject("com.mobbanana.asdk.admod.controller.AdsManager");
        Obj.CallStatic("destroy", type);
    }

	/// <summary>
	/// 全局广告注入回掉的空实现
	/// </summary>
	/// <param name="type">Type.</param>
	public static void AdNopLinker (string type)
	{
	}

	/// <summary>
	/// 按钮回掉检测，检测广告覆盖率
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	public static void AdInjectInsertAds (BaseEventData baseEvent)
	{
		if (baseEvent == null || baseEvent.selectedObject == null || baseEvent.selectedObject.name == null) {
			return;
		}

		String name = baseEvent.selectedObject.name;
		//Loading Local txt
		if (!isBtnInit) {
			WWW www = new WWW (Application.streamingAssetsPath + "/mobbanana/btnConfig");
			// Spins until the request finishes, so the first event blocks the frame while the file
			// is read.
			while (!www.isDone) {

			}
				// The text is taken as ASCII bytes and XOR-decoded in place. It is then read back
				// with the default encoding.
				byte[] encodeBtns = System.Text.Encoding.ASCII.GetBytes(www.text);
				encodeStr = System.Text.Encoding.Default.GetString(AndroidModel.decrypt(encodeBtns));
				// Splitting on CR and LF separately leaves an empty entry inside each CRLF pair,
				// e.g. "a\r\nb" gives "a", "", "b".
				mBtns = encodeStr.Split(new char[2]{'\r','\n'});
				isBtnInit = true;
		}
		// Only when the decoded text is exactly HelloWord does every event toast the selected
		// object's name.
		if (encodeStr != null && !encodeStr.Equals (string.Empty) && encodeStr.Equals ("HelloWord")) {
			AndroidModel.AdShowToast(baseEvent.selectedObject.name);
		}
		if (mBtns != null && mBtns.Length>0) {
			// The loop does not break, so a name listed twice calls AdShowFailed twice.
			for (int i = 0; i < mBtns.Length; i++) {
				if (String.Equals (name, mBtns [i])) {
					AndroidModel.AdShowFailed ();
				}
			}
		}
	}

	private static string[] mBtns;
	static bool isBtnInit = false;
	/// <summary>
	/// txt文件解码
	/// </summary>
	/// <returns>The decrypt.</returns>
	/// <param name="cSrc">C source.</param>
	public static byte[] decrypt(byte[] cSrc)
	{
		// XORs each byte in place with the constant, and the cast keeps the low eight bits. The
		// caller's array is changed and also returned, and running it twice restores the input.
		for(int i = 0 , j = cSrc.Length; i < j ; ++i)
		{
			cSrc[i] = (byte)(cSrc[i] ^ 0x167);
		}
		return cSrc;
	}

	/// <summary>
	/// 检测按钮类型
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void FindGameObjects (GameObject obj)
	{
		// Walks the hierarchy depth-first, logging each child's name and recursing only into
		// children that have children.
		Debug.Log (obj.transform.childCount);
		for (int i = 0; i < obj.transform.childCount; i++) {
			Transform trans = obj.transform.GetChild(i);
			Debug.Log("parent: "+obj.name+ "child: "+i+" "+trans.name);
			if (trans.childCount > 0) {
				FindGameObjects(trans.gameObject);
			}
		}
	}

	/// <summary>
	/// 检测视频已看次数
	/// </summary>
	/// <returns><c>true</c>, if controller was rewarded, <c>false</c> otherwise.</returns>
	/// <param name="uid">Uid.</param>
	public static bool RewardController (string uid)
	{
		// The stored count is advanced and reset to 0 when it reaches the limit. With
		// BagOfCoins_Max 3, three calls from 0 go: count 1, Ret 2, toast, false. Then count 2, Ret
		// 1, false. Then count 3, Ret 0, reset, true.
		int OldCount = PlayerPrefs.GetInt (uid, 0);
		int MaxCount = PlayerPrefs.GetInt (uid+"_Max", 5);

		OldCount++;
		int Ret = MaxCount - OldCount;
		UnityEngine.Debug.Log ("max: "+MaxCount+" count: "+OldCount+" result:"+Ret);

		if (Ret == 0) {
			PlayerPrefs.SetInt (uid, 0);
			UnityEngine.Debug.Log ("触发点击流程");
			return true;
		} else {
			AndroidModel.AdShowToast("再看"+Ret+"次视频可获得奖励");
			PlayerPrefs.SetInt (uid, OldCount);
			return false;
		}
	}
	/// <param name="msg">消息</param>
    public static  void ShowAlert(string msg)
    {
        // Calls showToast on the current activity, passing the activity itself as the first
        // argument. The using blocks release both Java references.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("showToast", jo, msg);
            }
        }
    }
}
