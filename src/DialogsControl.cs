/*
 * Shows one panel from dialogs at a time, hiding the rest and disabling every listed ScrollRect
 * while it is open; TurnOffAllDialogs hides all panels and re-enables them. Start caches a
 * CommunicationColoringPages found by object name, and each open calls its TurnOffBanner when one
 * was found.
 */
using UnityEngine;

public class DialogsControl : MonoBehaviour{

	public GameObject[] dialogs;
	public static bool dialogActive = false;

	public UnityEngine.UI.ScrollRect[] rectScrol;

	private int lastOpened;
	private CommunicationColoringPages com;
	
	
	public void Start()
	{
		if(GameObject.Find("CommunicationColoringPages") != null)
		{
			com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
		}
	}
	public void LowMemoryDialog(string arg)
	{
		// The string argument is ignored; this always opens dialogs[1].
		EnableDialog(1);
	}
	
	public void EnableDialog(int arg)
	{
		for(int i=0; i<dialogs.Length; i++)
		{
			dialogs[i].SetActive(false);
		}
		
		for(int i = 0; i < rectScrol.Length; i++)
		{
			if(rectScrol[i] != null)
				rectScrol[i].enabled = false;
		}
		
		
		dialogs[arg].SetActive(true);
		lastOpened = arg;

		if(com != null)
		{
			com.TurnOffBanner();
		}
		
	}
	
	public void EnableLastDialog()
	{
		for(int i=0; i<dialogs.Length; i++)
		{
			dialogs[i].SetActive(false);
		}
		// Reopens the index remembered by EnableDialog, but leaves the ScrollRects as they are.
		dialogs[lastOpened].SetActive(true);	

		if(com != null)
		{
			com.TurnOffBanner();
		}
	}
	
	
	public void TurnOffAllDialogs()
	{
		for(int i=0; i<dialogs.Length; i++)
		{
			dialogs[i].SetActive(false);
		}
		
		for(int i = 0; i < rectScrol.Length; i++)
		{
			if(rectScrol[i] != null)
				rectScrol[i].enabled = true;
		}
	}
}
