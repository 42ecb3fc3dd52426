/*
 * On enable, activates the console whose index is saved under livingActive3; an absent key gives
 * 0.
 */
using UnityEngine;

public class SetGameConsole : MonoBehaviour {

	public 	GameObject[] consoles;

	void OnEnable(){
		int naocare = PlayerPrefs.GetInt("livingActive3",0);
		consoles [naocare].SetActive(true);
	}
}
