/*
 * Holds the root objects and shared materials used here. Awake turns sminkanjeSve on. PodesiIzgled
 * reapplies values saved in PlayerPrefs: a tint alpha on strokaGlaveMat derived from a stored
 * number, one active kapeSve entry, and textures chosen by the stored indices.
 */
using UnityEngine;

public class PocetakSminkanjePranje : MonoBehaviour
{

	public GameObject sminkanjeSve;
	public GameObject pranjeSve;
	public GameObject komadiciNaZube;
	public GameObject[] kapeSve;
	public Material skinMat;
	public Material strokaGlaveMat;
	public Material skinGlavaMat,skinGlavaMat2,ociMat;
	public static bool sminkanjeAktivno=true;
	void Awake(){
		sminkanjeSve.SetActive(true);

	}

	void PodesiIzgled ()
	{
		Color nova = strokaGlaveMat.GetColor("_TintColor");
		Debug.Log("boja materijala u sminkanju je : " + nova.ToString());
		
		// Alpha is 0.15 minus value times 0.003. The default 42 gives 0.024, and 50 gives 0.
		int trenutnaVrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoce",42);
		Debug.Log ("trenutnaVrednostCistoce je : " + trenutnaVrednostCistoce.ToString ());
		
		strokaGlaveMat.SetColor("_TintColor",new Color(nova.r,nova.g,nova.b,0.15f-trenutnaVrednostCistoce*0.003f));
		
		
		Debug.Log("boja stroke posle setovanja je : " + strokaGlaveMat.GetColor("_TintColor").ToString());
		
		// The default -1 matches no index, so every kapeSve entry is deactivated.
		int kojaKapa = PlayerPrefs.GetInt ("SelektovanaKapa", -1);
		PostaviKapu(kojaKapa);
		int kojiSkin = PlayerPrefs.GetInt ("SelektovanSkin", 0);
		PostaviSkin (kojiSkin);
		int kojeOci = PlayerPrefs.GetInt ("SelektovaneOci", 0);
		PostaviOci (kojeOci);

	}

	void PostaviKapu (int koja)
	{
		Resources.UnloadUnusedAssets ();
		for (int i = 0; i < kapeSve.Length; i++) {
			if (i == koja)
				kapeSve [i].SetActive (true);
			else
				kapeSve [i].SetActive (false);
		}
	}


	void PostaviSkin (int koji)
	{
		Resources.UnloadUnusedAssets ();
		// One index selects both the body texture and the detail texture shared by both head
		// materials. Resources.Load yields null when the path has no asset.
		skinMat.mainTexture = Resources.Load ("DressUpBunny/Teksture/TelaVelika/Textura" + koji.ToString ()) as Texture2D;
		
		Texture2D teksturaGlave = Resources.Load ("DressUpBunny/Teksture/Heads/Glava" + koji.ToString ()) as Texture2D;
		skinGlavaMat.SetTexture ("_DetailAlbedoMap", teksturaGlave);
		skinGlavaMat2.SetTexture ("_DetailAlbedoMap", teksturaGlave);


	}

	void PostaviOci (int koja)
	{
		Resources.UnloadUnusedAssets ();
		ociMat.mainTexture = Resources.Load ("DressUpBunny/Teksture/Oci/Oci" + koja.ToString ()) as Texture2D;
	}

}
