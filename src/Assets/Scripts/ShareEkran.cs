using UnityEngine;

public class ShareEkran : MonoBehaviour {

	// ekran sa slikom koju je scena upravo snimila (ScreenShotKontroler, SviranjeSoba, KontrolaMenijaSminkanje, TusiranjeSoba,
	// PranjeZubaSobaPosebnaScena, PoziranjeEkran); dugmici dole (SrediDugmice) salju sliku, x i back vracaju scenu

	public Camera HudCamera;
	public GameObject prethodniEkran; // ono sto je ugasila scena koja je upalila share

	string rez2dKamera = string.Empty;

	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Zatvori();
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string provera = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == provera)
			{
				KlikNa2DObjekat(provera);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeShare")
		{
			Zatvori();
		}
		else if(imeObjekta == "ShareDugme")
		{
			PosaljiSliku("DefaultShareSlike");
		}
		else if(imeObjekta == "InstagramDugme")
		{
			PosaljiSliku("InstagramShareSlike");
		}
		else if(imeObjekta == "TwitterDugme")
		{
			PosaljiSliku("TwitterShareSlike");
		}
		else if(imeObjekta == "FacebookDugme")
		{
			PosaljiSliku("FaceShareSlike");
		}
		else if(imeObjekta == "TumblrDugme")
		{
			PosaljiSliku("TumbrlShareSlike");
		}
	}

	// poslednja snimljena slika: EmmaTheCat/Photo0<brojka>.png
	void PosaljiSliku(string funkcija)
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage(funkcija, Application.persistentDataPath + "/EmmaTheCat/Photo0" + PlayerPrefs.GetInt("brojka") + ".png");
		}
	}

	void Zatvori()
	{
		prethodniEkran.SetActive(true);
		gameObject.SetActive(false);
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost)
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
