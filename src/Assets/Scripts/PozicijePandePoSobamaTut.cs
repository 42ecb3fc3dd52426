/*
 * Applies the player's saved choices to the tutorial's rooms once, at Start, in a fixed order:
 * panda styling, then the rooms with PodesiDnevnuSobu, PodesiKuhinjuSobu, PodesiKupatiloSobu and
 * PodesiSpavacuSobu. Each choice is an int read from PlayerPrefs. Object choices turn on the array
 * element at that index and turn off the rest. Surface choices load a texture from Resources at a
 * path ending in the index, and most also set tiling from static arrays on the Decor classes. All
 * edits go to shared Material assets, so every renderer using those materials changes.
 */
using UnityEngine;

public class PozicijePandePoSobamaTut : MonoBehaviour {

	public Material ZidMat;
	public Material PodoviMat;
	public Material TepihMat;

	public GameObject[] konzoleGamesDnevna;
	public GameObject[] konzoleVezbanjeDnevna;
	public GameObject[] dodaciZaZidove;

	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;
	public Material skinMaterijal;
	public Material okoMaterijal;

	public GameObject[] frizideri;
	public GameObject[] prozori;

	public Material zidKuhinja;
	public Material stoKuhinja;

	public Color[] bojeOgledala;
	public Material OgledaloRam;

	public Material ZidKupatiloMat;
	public Material PodKupatiloMat;
	public Material ZidPlociceKupatiloMat;
	public Material TepihKupatiloMat;
	public Material ZavesaKupatiloMat;
	public Material StakloZidMat;


	public GameObject[] Lampe;
	public GameObject[] Kreveti;
	public Material ZidSpavacaMat;
	public Material PosteljinaSpavacaMat;

	/// <summary>
	/// PodesiDnevnuSobu ends with Resources.UnloadUnusedAssets, which therefore runs before the
	/// kitchen, bathroom and bedroom textures are loaded.
	/// </summary>
	void Start () {

		PodesiStajling ();

		PodesiDnevnuSobu ();

		PodesiKuhinjuSobu ();

		PodesiKupatiloSobu ();

		PodesiSpavacuSobu ();



	}


	void PodesiSpavacuSobu() {

		int selektovanZidSpavaca = PlayerPrefs.GetInt ("SelektovanZidSpavaca", 0);
		int selektovanaPosteljina = PlayerPrefs.GetInt ("SelektovanaPosteljina", 0);
		int selektovanaLampa = PlayerPrefs.GetInt ("SelektovanaLampa", 0);
		int selektovanKrevet = PlayerPrefs.GetInt ("SelektovanKrevet", 0);


		// Example with three lamps and a saved value of 1: element 1 is turned on and elements 0
		// and 2 are off. A saved value outside 0 to 2 leaves all three off.
		for (int i = 0; i < Lampe.Length; i++) {
			if (i == selektovanaLampa) {
				Lampe [i].SetActive (true);
			} else {
				Lampe [i].SetActive (false);
			}
		}

		for (int i = 0; i < Kreveti.Length; i++) {

			if (i == selektovanKrevet) {
				Kreveti [i].SetActive (true);
			} else {
				Kreveti [i].SetActive (false);
			}
		}



		// If the path has no Texture2D, the as-cast gives null and the material loses its texture.
		// The index must also be valid for the tiling arrays, since it indexes them directly.
		ZidSpavacaMat.mainTexture = Resources.Load ("MenjanjeSoba/Spavaca/PaterniZid/" + selektovanZidSpavaca.ToString()) as Texture2D;
		ZidSpavacaMat.mainTextureScale = new Vector2 (DecorSpavacaSoba.TilingXZid[selektovanZidSpavaca], DecorSpavacaSoba.TilingXZid [selektovanZidSpavaca]);

		PosteljinaSpavacaMat.mainTexture = Resources.Load ("MenjanjeSoba/Spavaca/Posteljina/" + selektovanaPosteljina.ToString()) as Texture2D;
		PosteljinaSpavacaMat.mainTextureScale = new Vector2 (DecorSpavacaSoba.TilingXPosteljine[selektovanaPosteljina], DecorSpavacaSoba.TilingXPosteljine [selektovanaPosteljina]);

	}

	/// <summary>
	/// The wall, carpet and curtain use their X tiling value for both axes. The floor and wall
	/// tiles take separate X and Y arrays.
	/// </summary>
	void PodesiKupatiloSobu () {

		int selektovanZidKupatilo = PlayerPrefs.GetInt ("SelektovanZidKupatilo", 0);
		int selektovanOgledaloKupatilo = PlayerPrefs.GetInt ("SelektovanOgledaloKupatilo", 0);
		int selektovanPodKupatilo = PlayerPrefs.GetInt ("SelektovanPodKupatilo", 0);
		int selektovanTepihKupatilo = PlayerPrefs.GetInt ("SelektovanTepihKupatilo", 0);
		int selektovanaZavesaKupatilo = PlayerPrefs.GetInt ("SelektovanaZavesaKupatilo", 0);

		TepihKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniTepisi/" + selektovanTepihKupatilo.ToString()) as Texture2D;
		TepihKupatiloMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXTepisi[selektovanTepihKupatilo], DecorKupatiloSoba.TilingXTepisi [selektovanTepihKupatilo]);

		// Only wall choices 20 and 21 load from the Kupatilo folder; every other index loads from
		// the Kuhinja wall folder. In both cases StakloZidMat gets the same texture and tiling as
		// ZidKupatiloMat.
		if (selektovanZidKupatilo == 20 || selektovanZidKupatilo == 21) {

			ZidKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniZid/" + selektovanZidKupatilo.ToString()) as Texture2D;
			ZidKupatiloMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXZid[selektovanZidKupatilo], DecorKupatiloSoba.TilingXZid [selektovanZidKupatilo]);

			StakloZidMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniZid/" + selektovanZidKupatilo.ToString()) as Texture2D;
			StakloZidMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXZid[selektovanZidKupatilo], DecorKupatiloSoba.TilingXZid [selektovanZidKupatilo]);


		} else {
			
			ZidKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/PaterniZid/" + selektovanZidKupatilo.ToString()) as Texture2D;
			ZidKupatiloMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXZid[selektovanZidKupatilo], DecorKupatiloSoba.TilingXZid [selektovanZidKupatilo]);

			StakloZidMat.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/PaterniZid/" + selektovanZidKupatilo.ToString()) as Texture2D;
			StakloZidMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXZid[selektovanZidKupatilo], DecorKupatiloSoba.TilingXZid [selektovanZidKupatilo]);

		}

		// The wall tiles and the floor both use the floor choice, so they share one texture and
		// differ only in tiling.
		ZidPlociceKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniPlocice/" + selektovanPodKupatilo.ToString()) as Texture2D;
		ZidPlociceKupatiloMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXPlociceZid[selektovanPodKupatilo], DecorKupatiloSoba.TilingYPlociceZid [selektovanPodKupatilo]);

		PodKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniPlocice/" + selektovanPodKupatilo.ToString()) as Texture2D;
		PodKupatiloMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXPlocicePod[selektovanPodKupatilo], DecorKupatiloSoba.TilingYPlocicePod [selektovanPodKupatilo]);


		ZavesaKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniZavesa/" + selektovanaZavesaKupatilo.ToString()) as Texture2D;
		ZavesaKupatiloMat.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXVrata[selektovanaZavesaKupatilo], DecorKupatiloSoba.TilingXVrata [selektovanaZavesaKupatilo]);





		// The frame gets a color, not a texture, and the saved index must fall within
		// bojeOgledala.
		OgledaloRam.color = bojeOgledala [selektovanOgledaloKupatilo];

	}

	/// <summary>
	/// Walls get both texture and tiling. The table cover gets only a texture, so its tiling stays
	/// as set on the material.
	/// </summary>
	void PodesiKuhinjuSobu () {

		int selektovanZidKuhinja = PlayerPrefs.GetInt ("SelektovanZidKuhinja", 0);
		int selektovanStoKuhinja = PlayerPrefs.GetInt ("SelektovanStoKuhinja", 0);

		int selektovanFriziderKuhinja = PlayerPrefs.GetInt ("SelektovanFriziderKuhinja", 0);
		int selektovanProzorKuhinja = PlayerPrefs.GetInt ("SelektovanProzorKuhinja", 0);


		zidKuhinja.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/PaterniZid/" + selektovanZidKuhinja.ToString()) as Texture2D;
		zidKuhinja.mainTextureScale = new Vector2 (DecorKuhinjaSoba.TilingXZid[selektovanZidKuhinja], DecorKuhinjaSoba.TilingYZid [selektovanZidKuhinja]);

		stoKuhinja.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/Stoljanjaci/" + selektovanStoKuhinja.ToString()) as Texture2D;


		// This loop and the one below follow the same pattern: the element at the saved index is
		// on and the rest are off.
		for (int i = 0; i < frizideri.Length; i++) {
			if (i == selektovanFriziderKuhinja) {
				frizideri [i].SetActive (true);
			} else {
				frizideri [i].SetActive (false);
			}
		}


		for (int i = 0; i < prozori.Length; i++) {
			if (i == selektovanProzorKuhinja) {
				prozori [i].SetActive (true);
			} else {
				prozori [i].SetActive (false);
			}
		}




	}

	/// <summary>
	/// Glasses, hats and outfits default to -1, which matches no index, so with nothing saved all
	/// of them stay off. Skin and eye default to 0 and always load a texture.
	/// </summary>
	void PodesiStajling () {

		// The three loops below each turn on only the element whose index equals its saved value.
		int koje = PlayerPrefs.GetInt ("KojeNaocare", -1);
		int kape = PlayerPrefs.GetInt ("kojeKape", -1);
		int spodnji = PlayerPrefs.GetInt ("kojeOdelo", -1);
		int skinK = PlayerPrefs.GetInt ("kojiSkin", 0);
		int okoK = PlayerPrefs.GetInt ("kojeOko", 0);

	

		// naocare
		for (int i = 0; i < naocareObjekti.Length; i++) {
			if (i == koje)
				naocareObjekti [i].SetActive (true);
			else
				naocareObjekti [i].SetActive (false);
		}

		// kape
		for (int i = 0; i < kapeObjekti.Length; i++) {
			if (i == kape)
				kapeObjekti [i].SetActive (true);
			else
				kapeObjekti [i].SetActive (false);
		}

		// odelo
		for (int i = 0; i < odelaObjekti.Length; i++) {
			if (i == spodnji)
				odelaObjekti [i].SetActive (true);
			else
				odelaObjekti [i].SetActive (false);
		}

			
		// posto se ucitava jednom..
		skinMaterijal.mainTexture = Resources.Load ("Skins/TextureSkin/" + skinK.ToString()) as Texture2D;
		// Skin and eye get a texture only; their tiling is left unchanged.
		okoMaterijal.mainTexture = Resources.Load ("Skins/OciTeksture/" + okoK.ToString()) as Texture2D;

	}
		

	/// <summary>
	/// The wall choice picks both the wall texture and which dodaciZaZidove element is shown.
	/// </summary>
	void PodesiDnevnuSobu () {
		
		int selektovanZidDnevna = PlayerPrefs.GetInt ("SelektovanZidDnevna", 0);
		int selektovanPodDnevna = PlayerPrefs.GetInt ("SelektovanPodDnevna", 0);
		int selektovanTepihDnevna = PlayerPrefs.GetInt ("SelektovanTepihDnevna", 0);
		int selektovanKonzolaGames = PlayerPrefs.GetInt ("SelektovanKonzolaGames", 0);
		int selektovanKonzolaVezbanje = PlayerPrefs.GetInt ("SelektovanKonzolaVezbanje", 0);

		ZidMat.mainTexture = Resources.Load ("MenjanjeSoba/Dnevna/PaterniZid/" + selektovanZidDnevna.ToString()) as Texture2D;

		// All wall extras are cleared first so only the chosen one stays on.
		for (int i = 0; i < dodaciZaZidove.Length; i++) {
			dodaciZaZidove [i].SetActive (false);
		}

		// Used as an index without a range check, so the saved wall value must be a valid index
		// into dodaciZaZidove.
		dodaciZaZidove [selektovanZidDnevna].SetActive (true);


		for (int i = 0; i < konzoleGamesDnevna.Length; i++) {
			if (i == selektovanKonzolaGames) {
				konzoleGamesDnevna [i].SetActive (true);
			} else {
				konzoleGamesDnevna [i].SetActive (false);
			}
		}


		for (int i = 0; i < konzoleVezbanjeDnevna.Length; i++) {
			if (i == selektovanKonzolaVezbanje) {
				konzoleVezbanjeDnevna [i].SetActive (true);
			} else {
				konzoleVezbanjeDnevna [i].SetActive (false);
			}
		}

		// Floor and carpet use separate X and Y tiling arrays from DecorDnevnaSoba.
		PodoviMat.mainTexture = Resources.Load ("MenjanjeSoba/Dnevna/PaterniPodDnevna/" + selektovanPodDnevna.ToString ()) as Texture2D;
		PodoviMat.mainTextureScale = new Vector2 (DecorDnevnaSoba.TilingXPodovi[selektovanPodDnevna], DecorDnevnaSoba.TilingYPodovi [selektovanPodDnevna]);


		TepihMat.mainTexture = Resources.Load ("MenjanjeSoba/Dnevna/PaterniTepihDnevna/" + selektovanTepihDnevna.ToString ()) as Texture2D;
		TepihMat.mainTextureScale = new Vector2 (DecorDnevnaSoba.TilingXTepisi[selektovanTepihDnevna], DecorDnevnaSoba.TilingYTepisi [selektovanTepihDnevna]);

		// Frees assets no longer referenced, such as textures that the material loads above
		// replaced.
		Resources.UnloadUnusedAssets ();


	}


}
