/*
 * Dresses the avatar from saved PlayerPrefs choices each time the object is enabled. Eye and skin
 * textures are loaded from Resources by index. Then either a costume is shown with hats, beards,
 * glasses and outfits hidden, or the costume is hidden and those four are applied separately. An
 * index of -1 hides a whole group because no array position matches it.
 */
using UnityEngine;

public class PodesiAvataraKadRaste : MonoBehaviour {
	
	public GameObject[] naocareObjekti;

	public GameObject[] kapeObjekti;

	public GameObject[] odelaObjekti;
    public GameObject[] Outfiti;

	public GameObject[] bradeBrkoviObjekti;
	
	public GameObject zevsBrada;

	public GameObject piratNaocare;
	public GameObject ronilacNaocare;	
	public GameObject kaubojKapa;
	public GameObject mornarKapa;

	public Material skinMaterijal;

	public Material okoMaterijal;

	void OnEnable()
	{
        PodesiStajling();		
	}
	void PostaviSkin(int kojiSkin){
		// Loads Skins/TextureSkin/<index> onto the shared skin material, so every renderer using
		// that material changes.
		skinMaterijal.mainTexture = (Texture)Resources.Load("Skins/TextureSkin/" + kojiSkin.ToString()) as Texture2D;		
		
	}
	
	void PostaviOci(int kojeOci){
		okoMaterijal.mainTexture = (Texture)Resources.Load("Skins/OciTeksture/" + kojeOci.ToString()) as Texture2D;		
	}
	
	void PostaviKapu(int koja){
		// Frees assets that are no longer referenced, such as textures replaced by the loads
		// above.
		Resources.UnloadUnusedAssets();

		for(int i=0;i<kapeObjekti.Length;i++)
		{
			if(i == koja)
			{
				if(kapeObjekti[i] != null)
					kapeObjekti[i].SetActive(true);
			}
			else
			{
				if(kapeObjekti[i] != null)
					kapeObjekti[i].SetActive(false);
			}
		}	
	}
	
	/// <summary>
	/// Every entry must be non-null here, unlike the hat and beard arrays, whose loops skip null
	/// slots.
	/// </summary>
	void PostaviNaocare(int koje)
	{

		for(int i=0;i<naocareObjekti.Length;i++)
		{
			if(i == koje)
			{
				naocareObjekti[i].SetActive(true);
			}
			else
			{
				naocareObjekti[i].SetActive(false);
			}
		}	
	}
	

	void PostaviBradeBrkovi(int koja){
		Resources.UnloadUnusedAssets();

		for(int i=0;i<bradeBrkoviObjekti.Length;i++)
		{
			if(i == koja)
			{
				if(bradeBrkoviObjekti[i] != null)
				bradeBrkoviObjekti[i].gameObject.SetActive(true);
			}
			else
			{
				if(bradeBrkoviObjekti[i] != null)
				bradeBrkoviObjekti[i].gameObject.SetActive(false);
			}
		}	
	}
	
	/// <summary>
	/// All five extras must be assigned; this runs before the costume checks, so only the extra
	/// matching the new costume is turned back on.
	/// </summary>
	void PogasiDodatneElementeKostima()
	{
		zevsBrada.SetActive(false);
		kaubojKapa.SetActive(false);
		mornarKapa.SetActive(false);
		piratNaocare.SetActive(false);
		ronilacNaocare.SetActive(false);
	}
	

	/// <summary>
	/// Hides all costume meshes, maps the costume id to a mesh index and puts texture
	/// Skins/Costumes/&lt;id&gt; on it. Several ids share one mesh, e.g. 11 and 12 both use 10. Ids
	/// outside 0-15, including -1, log and return with every costume hidden and the extras
	/// untouched.
	/// </summary>
	void PostaviOdelo(int koji)
	{
		
		for(int i=0;i<odelaObjekti.Length;i++)
			odelaObjekti[i].SetActive(false);
		

		int costumeIndexForThisLevel = 0;
		
		if(koji == 0 || koji == 4) //pijetao ili bas
			costumeIndexForThisLevel = 0;
		else if(koji == 1) //ronilac
			costumeIndexForThisLevel = 1;
		else if(koji==2) //cowboy
			costumeIndexForThisLevel = 2;
		else if(koji == 3) //zorro
			costumeIndexForThisLevel = 3;
		else if(koji == 5) //unicorn
			costumeIndexForThisLevel = 4;
		else if(koji == 6) //pink
			costumeIndexForThisLevel = 5;
		else if(koji == 7) //grudva
			costumeIndexForThisLevel = 6;
		else if(koji == 8) //lav
			costumeIndexForThisLevel = 7;
		else if(koji == 9) //sat iz vodvila
			costumeIndexForThisLevel = 8;
		else if(koji == 10 || koji == 14) //mornar
			costumeIndexForThisLevel = 9;
		else if(koji == 11 || koji == 12) //pirat
			costumeIndexForThisLevel = 10;
		else if(koji == 13) //zevs
			costumeIndexForThisLevel = 11;
		else if(koji == 15) //tajlandski
			costumeIndexForThisLevel = 12;
		else
		{
			Debug.Log("Problem with logic :(");
			return;
		}
		// The loop acts only when i equals koji, so the costume appears only if koji is below
		// DressUpSoba.OdelaLeveli.Length.
		for(int i=0;i<DressUpSoba.OdelaLeveli.Length;i++)
		{
			if(i == koji)
			{
				
				odelaObjekti[costumeIndexForThisLevel].GetComponent<SkinnedMeshRenderer>().material.mainTexture = (Texture)Resources.Load("Skins/Costumes/"+ koji.ToString()) as Texture2D;	
				odelaObjekti[costumeIndexForThisLevel].SetActive(true);
				Debug.Log("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + odelaObjekti[costumeIndexForThisLevel].name);
			}
		}
		
		PogasiDodatneElementeKostima();
		// The cowboy hat is matched against the mesh index, the other extras against the costume
		// id itself.
		if(koji == DressUpSoba.indeksZaZevsKostim)
			zevsBrada.SetActive(true);
		else if(costumeIndexForThisLevel == DressUpSoba.indeksZaKaubojKostim)
			kaubojKapa.SetActive(true);
		else if(koji == DressUpSoba.indeksZaMornarKostim)
			mornarKapa.SetActive(true);
		else if(koji == DressUpSoba.indeksZaPiratKostim)
			piratNaocare.SetActive(true);
		else if(koji == DressUpSoba.indeksZaRonilacKostim)
			ronilacNaocare.SetActive(true);
	}
    /// <summary>
    /// Maps the outfit id to one of four meshes by range: up to 11 uses 0, 12-14 uses 1, 15-20 uses
    /// 2 and 21 uses 3. E.g. 13 gives mesh 1 with texture Skins/Outfits/13. Above 21 it logs and
    /// returns with all outfits hidden; -1 maps to 0, but no loop index matches it, so nothing
    /// shows.
    /// </summary>
    void PostaviOutfit(int koji)
    {

        for (int i = 0; i < Outfiti.Length; i++)
            Outfiti[i].SetActive(false);


        int costumeIndexForThisLevel = 0;

        if (koji <= 11)
            costumeIndexForThisLevel = 0;        
        else if (koji <= 14) 
            costumeIndexForThisLevel = 1;
        else if (koji <= 20) 
            costumeIndexForThisLevel = 2;
        else if (koji <= 21) 
            costumeIndexForThisLevel = 3;
        else
        {
            Debug.Log("Problem with logic :(");
            return;
        }
        Debug.Log("Outfit indeks: " + koji);
        Debug.Log("costumeIndexForOutfit: " + costumeIndexForThisLevel);
        for (int i = 0; i < DressUpSoba.OutfitiLeveli.Length; i++)
        {
            if (i == koji)
            {

                Outfiti[costumeIndexForThisLevel].GetComponent<SkinnedMeshRenderer>().material.mainTexture = (Texture)Resources.Load("Skins/Outfits/" + koji.ToString()) as Texture2D;
                Outfiti[costumeIndexForThisLevel].SetActive(true);
                Debug.Log("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + Outfiti[costumeIndexForThisLevel].name);
            }
        }
    }
    /// <summary>
    /// Missing keys default to -1 (nothing worn) for accessories and to 0 for skin and eyes.
    /// </summary>
    void PodesiStajling()
    {
        Debug.Log("**************************Poziva podesi styling");
        int kojeNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
        int kojeKape = PlayerPrefs.GetInt("kojeKape", -1);
        int kojeOdelo = PlayerPrefs.GetInt("kojeOdelo", -1);
        int kojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
        int oci = PlayerPrefs.GetInt("kojeOko", 0);
        int kojiOutfit = PlayerPrefs.GetInt("kojiOutfit", -1);
        int kojeBradeBrkovi = PlayerPrefs.GetInt("kojeBradeBrkovi", -1);
        PostaviOci(oci);
        PostaviSkin(kojiSkin);
        // A saved costume wins over accessories. PostaviOdelo(-1) in the other branch returns
        // before hiding the extras, which is why they are hidden explicitly first.
        if (kojeOdelo != -1)
        {
            PostaviKapu(-1);
            PostaviBradeBrkovi(-1);
            PostaviNaocare(-1);
            Debug.Log("Gasi outfit, tj stavlja ga na -1");
            PostaviOutfit(-1);
            PostaviOdelo(kojeOdelo);
        }
        else
        {
            PogasiDodatneElementeKostima();
            PostaviOdelo(-1);
            PostaviKapu(kojeKape);
            PostaviBradeBrkovi(kojeBradeBrkovi);
            PostaviNaocare(kojeNaocare);
            PostaviOutfit(kojiOutfit);
        }
    }
}
