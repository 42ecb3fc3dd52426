/*
 * Keeps the mini native-ad panel in step with Komunikacija: enabling it fills the data through
 * MiniGamesEkran and reports it shown, and disabling it reports it removed.
 */
using UnityEngine;

public class NativePoljeMini : MonoBehaviour {

	public MiniGamesEkran miniEkran;

	void OnEnable () 
	{
		// The data is filled before Komunikacija is told the panel is shown.
		miniEkran.PodesiNativePodatke();
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().PrikazanNativeMini();
		}
	}
	
	void OnDisable () 
	{
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().SklonjenNativeMini();
		}
	}
}
