/*
 * Applies the saved bathroom decor on enable. For each material, it loads a pattern texture from
 * Resources using the index saved in PlayerPrefs and sets the tiling to that index's
 * DecorKupatiloSoba value divided by 4. It then stretches the middle mirror to the screen's aspect
 * ratio.
 */
using UnityEngine;

public class PodesiPozadinePranjeZuba : MonoBehaviour
{
	public Material zidPranjeZuba;
	public Material plocicePranjeZuba;
	public Material PandaMatPranjeZuba;
	public GameObject sredinaOgledalo;
	public Sprite sprite;
	public Camera GlavnaKamera;
	private void OnEnable()
	{		
		PodesiPandu();
		PodesiZid();
		PodesiPlocice();
		PodesiOgledalo();
	}

	void PodesiPandu()
	{
		int kojaPanda = PlayerPrefs.GetInt("kojiSkin", 0);
	}

	/// <summary>
	/// The mirror's width scale grows linearly with the aspect ratio: 16:9 gives 1.7778*27.712765 -
	/// 12.984574 ≈ 36.28, and 4:3 gives about 23.97.
	/// </summary>
	void PodesiOgledalo()
	{
		float odnos = (float)Screen.width / (float)Screen.height;
		float skejl = odnos * 27.712765f - 12.984574f;
		sredinaOgledalo.transform.localScale = new Vector3 (skejl, 1, 1);
	}	
	
   	void PodesiZid()
	{
		int selektovaniIndex = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
		plocicePranjeZuba.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + selektovaniIndex) as Texture2D;
		plocicePranjeZuba.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXPlociceZid [selektovaniIndex] / 4f, DecorKupatiloSoba.TilingYPlociceZid [selektovaniIndex] / 4f);
	}
	
		
   	void PodesiPlocice()
	{
		int selektovaniIndex = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);
		zidPranjeZuba.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + selektovaniIndex) as Texture2D;
		zidPranjeZuba.mainTextureScale = new Vector2 (DecorKupatiloSoba.TilingXZid [selektovaniIndex] / 4, DecorKupatiloSoba.TilingXZid [selektovaniIndex] / 4);
	}
}
