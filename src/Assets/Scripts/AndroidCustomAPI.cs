/*
 * Keeps a persistent receiver object whose Awake renames it to the class name so it can be found
 * by that name across scene loads. OnRewardCall only logs a line for each ad type it recognizes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AndroidCustomAPI : MonoBehaviour
{

	public static AndroidCustomAPI instance;

	void Awake ()
	{
		gameObject.name = this.GetType ().ToString ();
		DontDestroyOnLoad (this);
	}
	public void OnRewardCall(string adtype){
		Debug.Log("pay_ AndroidCustomAPI.OnRewardCallback(), adtype is "+adtype);
		// These are separate checks, so a value matches at most one branch. An unknown type gets
		// only the first log line, and a null adtype throws at the first Equals.
		if (adtype.Equals("reward")) {
			Debug.Log ("视频奖励，无内容，问题存在吗");
		}
		if (adtype.Equals("Pay_success")) {
			Debug.Log ("触发商店的购买");
		}
		if (adtype.Equals("raffle")) {
			Debug.Log ("抽奖回调");
		}
		if (adtype.Equals("skin")) {
			Debug.Log ("客户端的皮肤");
		}
	}
	public void OnTestCall (string str)
	{
	}
}
