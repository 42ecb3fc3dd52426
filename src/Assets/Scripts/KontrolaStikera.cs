/*
 * Manages placing nail stickers on one finger at a time. On enable, or when PodesiNoviStiker picks
 * a finger, it shows the front mask on the chosen finger and the plain masks on the others. It
 * then spawns one new sticker if the static instancirajNovi flag is set and clears the flag.
 * Finally it shows only the stickers whose names start with that finger's digit. The static
 * kojiPrst and instancirajNovi are shared by every instance. The finish methods hide all masks and
 * ask the parent to save an image.
 */
using UnityEngine;

public class KontrolaStikera : MonoBehaviour {

	public GameObject[] maskeZaNokte;
	public GameObject[] maskeIspredZaNokte;
	public static int kojiPrst;
	public static bool instancirajNovi;

	public Transform stickerHolder;

	public MainMenuManikir mainMenu;

	void OnEnable () {

		// The parent needs a receiver for UpalioStikere; SendMessage with default options logs an
		// error when there is none.
		transform.parent.SendMessage ("UpalioStikere");
		PodesiMaskeZaNokte ();

		if (instancirajNovi) {
			InstancirajAktivanStiker ();
		}
		instancirajNovi = false;

		PodesiPrethodneStikere ();
	}

	public void PodesiNoviStiker(int prst){
		kojiPrst = prst;
		PodesiMaskeZaNokte ();

		if (instancirajNovi) {
			InstancirajAktivanStiker ();
		}
		instancirajNovi = false;

		PodesiPrethodneStikere ();

	}

	/// <summary>
	/// Resets every finger to its plain mask, then swaps the chosen finger to its front mask.
	/// maskeIspredZaNokte must be at least as long as maskeZaNokte, and kojiPrst must be a valid
	/// index into both.
	/// </summary>
	void PodesiMaskeZaNokte(){
		for (int i = 0; i < maskeZaNokte.Length; i++) {
			maskeZaNokte[i].SetActive(true);
			maskeIspredZaNokte[i].SetActive(false);
		}


		maskeZaNokte [kojiPrst].SetActive (false);

		maskeIspredZaNokte [kojiPrst].SetActive (true);
	}

	void InstancirajAktivanStiker(){		
		int trenutniStiker = PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera",0);


		GameObject stickerPrefab = (GameObject) Instantiate(Resources.Load("ResourcesManikir/Stickers/StickerManikirZaPrst"));
		stickerPrefab.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = 
			Resources.Load<Sprite>("ResourcesManikir/Stickers/"+trenutniStiker);
		// Setting parent keeps the world position, so local scale and position are reset below to
		// sit the sticker at the holder.
		stickerPrefab.transform.parent = stickerHolder;

		int koja = PlayerPrefs.GetInt ("brojkaZaManikirStiker", 0);
		stickerPrefab.transform.name = stickerPrefab.transform.name + koja.ToString ();
		// The name becomes finger digit, then prefab name, then counter. For example, finger 3 and
		// counter 7 give "3StickerManikirZaPrst(Clone)7". PodesiPrethodneStikere reads that first
		// character back.
		stickerPrefab.transform.name = kojiPrst.ToString () + stickerPrefab.transform.name;

		Transform dodir = stickerPrefab.transform.GetChild (1).GetChild (0);
		dodir.name = dodir.name + koja.ToString ();
		Transform kombo = stickerPrefab.transform.GetChild (1).GetChild (1);
		kombo.name = kombo.name + koja.ToString ();
		Transform star = stickerPrefab.transform.GetChild (1).GetChild (3);
		star.name = star.name + koja.ToString ();

		stickerPrefab.transform.GetChild (0).GetChild (0).GetComponent<ProracunajSvojuPoziciju>().PodesiPrst(kojiPrst);

		koja += 1;
		// The counter is saved, so names and depth keep growing across sessions.
		PlayerPrefs.SetInt ("brojkaZaManikirStiker", koja);
				
		stickerPrefab.transform.localScale = new Vector3 (1, 1, 1);
		stickerPrefab.transform.localPosition = Vector3.zero;
		//regulisanje drop-down aktivnog stikera

		stickerPrefab.GetComponent<BoxCollider> ().center = new Vector3 (0, 0, -koja * 0.0003f);

		// Colliders shift to lower z as the counter grows, so the newest sticker is layered ahead.
		// With koja 8 the root center is at z -0.0024 and these children at -0.48015.
		stickerPrefab.transform.GetChild (1).GetChild (0).GetComponent<BoxCollider> ().center = new Vector3 (0, 0, -koja * 0.0003f * 200 - 0.00015f);
		stickerPrefab.transform.GetChild (1).GetChild (1).GetComponent<BoxCollider> ().center = new Vector3 (0, 0, -koja * 0.0003f * 200 - 0.00015f);
		stickerPrefab.transform.GetChild (1).GetChild (3).GetComponent<BoxCollider> ().center = new Vector3 (0, 0, -koja * 0.0003f * 200 - 0.00015f);


		// Sorting order koja + 20 draws each newer sticker over older ones; koja 8 gives 28.
		stickerPrefab.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = koja + 20;

		stickerPrefab.transform.GetChild(1).gameObject.SetActive(true);
	}

	void PodesiPrethodneStikere(){
		for (int i = 0; i < stickerHolder.childCount; i++) {

			// Treats the first character of each child name as the finger index, so every child
			// must start with one digit; a non-digit makes int.Parse throw. Colliders are
			// re-enabled on all children, shown or hidden.
			string koji = ((stickerHolder).transform.GetChild(i).name as string).Substring(0,1);
			int kojiInt = int.Parse(koji);

			if(kojiInt == kojiPrst){
				(stickerHolder).transform.GetChild(i).gameObject.SetActive(true);
			}else{
				(stickerHolder).transform.GetChild(i).gameObject.SetActive(false);
			}

			(stickerHolder).transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Moves the menu to StikeriOdaljeno, hides every mask, then sends SacuvajSlikuZaStikere to the
	/// parent.
	/// </summary>
	public void ZavrshiSaStikerima(){
		mainMenu.PodesiExterno (StanjaManikir.StikeriOdaljeno);
		Debug.Log ("ovde pretvori ovo u sliku i zapamti pozicije i stikere");
		for(int i = 0; i < maskeIspredZaNokte.Length; i++){
			maskeIspredZaNokte[i].SetActive(false);
		}
		for(int i = 0; i < maskeZaNokte.Length; i++){
			maskeZaNokte[i].SetActive(false);
		}
		transform.parent.SendMessage ("SacuvajSlikuZaStikere");

	}

	/// <summary>
	/// Works like ZavrshiSaStikerima but leaves the menu state alone and sends
	/// SacuvajSlikuZaStikereBezMat instead.
	/// </summary>
	public void ZavrshiSaStikerimaBezMat(){
		Debug.Log ("ovde pretvori ovo u sliku i zapamti pozicije i stikere");
		for(int i = 0; i < maskeIspredZaNokte.Length; i++){
			maskeIspredZaNokte[i].SetActive(false);
		}
		for(int i = 0; i < maskeZaNokte.Length; i++){
			maskeZaNokte[i].SetActive(false);
		}
		transform.parent.SendMessage ("SacuvajSlikuZaStikereBezMat");
		
	}

	public Animator rukaHolderAnim;
	public Animator rukaAnim;
	
	void OnDisable(){
	}
}
