using UnityEngine;
using GooglePlayGames;

public class GPlaySkripta : MonoBehaviour {

	// Play Games id-jevi, po rednim brojevima koje koriste AchCounter i Komunikacija
	public string[] achievementi;
	public string[] leaderboardi; // 0 smash, 1 flappy, 2 spikes, 3 snake, 4 watch out, 5 jump...

	void Start () {
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate(Prijavljen);
	}

	void Prijavljen(bool uspesno){
		Debug.Log("Google Play prijava: " + uspesno);
	}

	void Poslato(bool uspesno){
		Debug.Log("Google Play poslato: " + uspesno);
	}

	public void OtkljucajAch(int kojiAch){
		if(PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.ReportProgress(achievementi[kojiAch], 100.0, Poslato);
		}
	}

	public void PodesiProgress(int kolicina, int kojiAch){
		if(PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.IncrementAchievement(achievementi[kojiAch], kolicina, Poslato);
		}
	}

	public void PublishScore(int tabla, int skor){
		if(PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.ReportScore(skor, leaderboardi[tabla], Poslato);
		}
	}

	public void PrikaziAchivmente(){
		if(PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}else{
			PlayGamesPlatform.Instance.Authenticate(PrijavljenZaAchivmente);
		}
	}

	void PrijavljenZaAchivmente(bool uspesno){
		if(uspesno){
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}
	}

	// posle svakog levela progres se cuva u slot 0 (slotovi 1-10 su za rucno cuvanje) i salje na cloud
	public void AutoSave(){
		if(PlayGamesPlatform.Instance.IsAuthenticated() && SaveGame.control != null){
			SaveGame.control.Save(0);
		}
	}
}
