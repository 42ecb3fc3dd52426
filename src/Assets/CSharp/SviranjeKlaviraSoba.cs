/*
 * Handles the piano room's screen lifecycle. On enable it logs the screen event, stops all sounds
 * and starts a repeating 15-second coin reward. On disable it stops that timer and writes the
 * in-memory coin count to PlayerPrefs. Each reward shows the coin briefly, spawns the star effect
 * and adds 2 coins to CoinsKontroler.
 */
using UnityEngine;
using System.Collections;

public class SviranjeKlaviraSoba : MonoBehaviour
{

	public Transform Velicina3DModela;
	public Transform Panda3DModel;

	public KontrolaZvuka kojiZvuk;

	public GameObject novcic;
	public GameObject zvezdiceEfekat;

	private Komunikacija kom;

	private int brojPogodaka = 1;

	private void PodesiModelIKameru()
	{
		PodesiModel();
		PodesiKameruZaSobu();
	}

	private void PodesiModel()
	{
		int velicina = PlayerPrefs.GetInt("VelicinaPande", 1);
	}

	private void PodesiKameruZaSobu()
	{
	}

	void OnEnable()
	{
		StartCoroutine("upaliGitaru");

		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		if(kom != null)
		{
			kom.LogujFlurryDogadjaj("SviranjeKlaviraEkran");
		}

		kojiZvuk.ZaustaviSveZvuke();

		PodesiModelIKameru();

		InvokeRepeating("DodajNovcice", 15f, 15f);
	}

	void OnDisable()
	{
		StopCoroutine("upaliGitaru");
		CancelInvoke("DodajNovcice");
		
		// Coins are saved here rather than on each award, so the stored total catches up only when
		// the room closes.
		PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);

		if(novcic != null)
		{
			novcic.SetActive(false);
		}
	}

	/// <summary>
	/// Svakih 15 sekundi zovem da se doda novcic.
	/// </summary>
	public void DodajNovcice()
	{
		StartCoroutine("DajNovcic", 0.7f);
	}

	IEnumerator DajNovcic(float time)
	{
		novcic.SetActive(true);
		kojiZvuk.PustiZvuk(1);
		yield return new WaitForSeconds(time);
		GameObject zvez = Instantiate(zvezdiceEfekat) as GameObject;
		novcic.SetActive(false);

		novcic.transform.GetChild(0).position = new Vector3(100f, 0, 0);

		CoinsKontroler.brojKoina += 2;
	}

	IEnumerator upaliGitaru()
	{
		yield return new WaitForSeconds(0.15f);
	}
}
