using UnityEngine;

public class EveryPlayKontrola : MonoBehaviour {

	public GameObject oznakaSnimanja; // na dugmetu za snimanje, vidi se dok se snima

	// dugme za snimanje: pokrece snimanje, a drugi klik ga zavrsava i pusta snimak
	public void SnimanjeDugme(){
		if(Everyplay.IsRecording()){
			Everyplay.StopRecording();
			Everyplay.PlayLastRecording();
		}else{
			Everyplay.StartRecording();
		}
		PodesiDugme();
	}

	public void UpaliloSeDugme(){
		PodesiDugme();
	}

	void PodesiDugme(){
		oznakaSnimanja.SetActive(Everyplay.IsRecording());
	}
}
