/*
 * Runs a screen that dresses a 3D model in parts from seven categories (0 kape, 1 oci, 2 naocare,
 * 3 odelo, 4 skin, 5 outfit, 6 brade/brkovi), lets the player preview them, buy them through
 * CoinsKontroler and equip them. It keeps two parallel sets of indices: the BrTrenutne fields hold
 * what is being previewed and the BrIzabrane fields hold what is equipped. OnEnable loads the
 * equipped set from PlayerPrefs. Selektuj, the arrows and the category buttons move the preview,
 * IzaberiDeo copies the preview into the equipped set, and OnDisable writes the equipped set back.
 * After each change, ProveriDeo picks which DugmiciSelect button to show from PlayerPrefs key
 * presence and the unlock level, and fills in the name, level and price texts. The Postavi methods
 * switch child objects and load textures from Resources. Each of them also triggers a rate-limited
 * styling animation.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

public class DressUpSoba : MonoBehaviour {
	
	public KontrolaAnimacija animacije;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	/// <summary>
	/// Text source: VratiMiTekst receives the ids from the brojkeZa tables or 157 for an empty
	/// slot, and VratiMiTekst2 receives 168 for the locked label.
	/// </summary>
	public xmlParser xml;

	/// <summary>
	/// PandaModel gets the room position, while Velicina3DModela gets the scale and the rotation
	/// reset in PodesiModel.
	/// </summary>
	public Transform PandaModel;
	public Transform Velicina3DModela;
	
	/// <summary>
	/// These part arrays are indexed by item index, and passing -1 to the matching Postavi method
	/// enables none. odelaObjekti is the exception: it is indexed by the mesh slot that
	/// PostaviOdelo maps to, not by the odelo index.
	/// </summary>
	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;
	public GameObject[] bradeBrkoviObjekti;
	/// <summary>
	/// There are four outfit meshes, chosen by index bucket in PostaviOutfit and ObojiElement:
	/// 0..11, 12..14, 15..20 and 21.
	/// </summary>
	public GameObject[] Outfiti;
	
	/// <summary>
	/// These extra pieces are switched on only by PostaviOdelo for particular odelo indices, and
	/// they are all hidden by PogasiDodatneElementeKostima.
	/// </summary>
	public GameObject zevsBrada;
	public GameObject piratNaocare;
	public GameObject ronilacNaocare;
	public GameObject kaubojKapa;
	public GameObject mornarKapa;
	
	public Material skinMaterijal;	
	public Material okoMaterijal;
	
	public Camera HudCamera;
	
	/// <summary>
	/// PostaviOdelo compares these against the odelo index, except indeksZaKaubojKostim, which it
	/// compares against the mesh slot (objekat). Slot 3 comes only from odelo 3, so the result is
	/// the same today.
	/// </summary>
	public static int indeksZaZevsKostim = 15;
	public static int indeksZaPiratKostim = 11;
	public static int indeksZaRonilacKostim = 4;
	public static int indeksZaKaubojKostim = 3;
	public static int indeksZaMornarKostim = 7;

	private string rez;
	
	public GameObject NewStuff;
	
	/// <summary>
	/// DugmiciSelect holds the action buttons, and PromeniDugme shows exactly one of them.
	/// PlaviDugmici is indexed by category number, and Selektuj relies on that index matching
	/// TrenutnoSelektovan.
	/// </summary>
	public GameObject[] DugmiciSelect;
	public GameObject[] PlaviDugmici;
	
	/// <summary>
	/// This is the active category, 0..6. Every per-category branch in the class switches on it.
	/// </summary>
	private int TrenutnoSelektovan;
	
	/// <summary>
	/// Preview indices. For kape, brade, naocare, odelo and outfit, -1 means nothing worn. Oko and
	/// skin always stay within their tables.
	/// </summary>
	private int BrTrenutnekojeNaocare;
	private int BrTrenutnekojeKape;
	private int BrTrenutnekojeBradeBrkovi;
	private int BrTrenutnekojeOdelo;
	private int BrTrenutnekojiSkin;
	private int BrTrenutnekojeOko;
	private int BrTrenutnekojeOutfit;
	
	/// <summary>
	/// Equipped indices. OnEnable loads them and VracaSeIzDressUpaVratiIzabrane saves them. Only
	/// IzaberiDeo changes them while the screen is open.
	/// </summary>
	private int BrIzabranekojeNaocare;
	private int BrIzabranekojeKape;
	private int BrIzabranekojeBradeBrkovi;
	private int BrIzabranekojeOdelo;
	private int BrIzabranekojiSkin;
	private int BrIzabranekojeOko;
	private int BrIzabranekojeOutfit;
	
	public TextMesh imeDelaText;
	public TextMesh unlocksAtText;
	public TextMesh cenaItemaText;
	public TextMesh imeZakljucanoText;
	
	/// <summary>
	/// Each notif object must have a TextMesh on its child at index 1, because
	/// PodesiNotifikacijeNovihStvari writes the new-item count there.
	/// </summary>
	public GameObject notEnoughtEkran;
	public GameObject notifKape;
	public GameObject notifBradeBrkovi;
	public GameObject notifOci;
	public GameObject notifNaocare;
	public GameObject notifOdela;
	public GameObject notifSkin;
	public GameObject notifOutfit;
	
	/// <summary>
	/// Prices are indexed by item index and have the same lengths as the matching Leveli and
	/// brojkeZa tables (19, 16, 17, 14, 16, 7, 22). They fill cenaItemaText and are passed to the
	/// coin check in OtkljucanoJeKupi.
	/// </summary>
	private int[] ceneKape= new int[]{50, 100, 200, 50, 50, 100, 100 ,1 , 1 ,150 ,150 , 1 , 250 , 1 , 50 , 100 , 200 , 50 , 50 };
	private int[] ceneBradeBrkovi= new int[]{50, 100, 200, 50, 50, 100, 100 ,1 , 1 ,150 ,150 , 1 , 250 , 1 , 50 , 100 };
	private int[] ceneOci= new int[]{ 1 , 20 , 50  ,50 , 70 , 20 , 30 , 40 , 1 , 1 , 70 , 80 , 1 , 100 , 150 , 100 , 100 }; 
	private int[] ceneNaocare = new int[] { 100 , 100 , 50 , 100 , 1 , 50 , 80 , 85 , 90 , 100 , 110 , 120 , 130 , 140 };
	private int[] ceneOdela = new int[] { 100 , 100 , 150 , 150 , 50 , 50 , 50 , 50 , 50 , 80 , 150 , 50 , 50 , 50 , 50 , 50 };
	private int[] ceneSkinova= new int[]{ 1 , 100 , 100 , 20 , 20 , 20 , 1 } ;
	private int[] ceneOutfita= new int[]{ 1, 10, 15, 20, 30, 40, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50};
	
	/// <summary>
	/// These are the unlock levels per item index. An item is past its lock once
	/// LevelKontroler.level reaches this value. A value above 1 also makes the item count as new
	/// and get free ownership keys in Awake. Every entry here is 1, so no item qualifies for
	/// either. The oci, odela, skin and outfit lengths also set where browsing wraps.
	/// </summary>
	public static int[] KapeLeveli =        new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1  , 1 , 1 , 1 };
	public static int[] BradeBrkoviLeveli = new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 };
	public static int[] OciLeveli =         new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1  };
	public static int[] NaocareLeveli =     new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 ,1  , 1 , 1 , 1 };
	public static int[] OdelaLeveli =       new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1   };
	public static int[] SkinLeveli =        new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 };
	public static int[] OutfitiLeveli =       new int[]{ 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1};

	
	private bool costumeActive;


	/// <summary>
	/// Per-category counts of unlocked, unseen items. PodesiNotifikacijeNovihStvari rebuilds them
	/// from zero on each call.
	/// </summary>
	private int brojNovihKapa;
	private int brojNovihBradeBrkovi;
	private int brojNovihOci;
	private int brojNovihNaocare;
	private int brojNovihOdela;
	private int brojNovihSkinova;
	private int brojNovihOutfita;
	
	/// <summary>
	/// Text ids per item index, passed to xml.VratiMiTekst. Some ids repeat: odela indices 11..15
	/// reuse 12..16, and naocare 7..13 reuse 34..40, so those items show the same name.
	/// </summary>
	private int[] brojkeZaSkin = new int[]{ 0, 1, 2, 3, 4, 5, 6 };
	private int[] brojkeZaOdela = new int[]{ 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 12, 13, 14, 15, 16 };
	private int[] brojkeZaOci = new int[] { 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34 };
	private int[] brojkeZaNaocare = new int[] { 34, 35, 36, 37, 38, 39, 40, 34, 35, 36, 37, 38, 39, 40 };
	private int[] brojkeZaKape = new int[] { 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59 };
	private int[] brojkeZaOutfite = new int[] { 62, 63, 64, 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83 };
	private int[] brojkeZaBradeBrkovi = new int[] { 86, 87, 88, 89, 90, 91, 92, 93, 94, 95, 96, 97, 98, 99, 100, 101 };

	/// <summary>
	/// IspitajSledeciElement writes this, and the Promeni methods read it when called with argument
	/// 1.
	/// </summary>
	private int noviBroj;
	
	/// <summary>
	/// Selektuj sets these and Update clears them. After Selektuj exactly one is true, so the FOV
	/// moves toward a single target.
	/// </summary>
	private bool primiceKameru;
	private bool odmiceKameru;
	
	/// <summary>
	/// This is the same FOV that PodesiKameruZaSobu applies, so zooming out returns to the room's
	/// starting view.
	/// </summary>
	private float fieldOfViewOdmaknuteKamere = PozicijePandePoSobama.fieldOfViewKamereDressUpSobaMaliPas;
	public float fieldOfViewPrimaknuteKamere;

	/// <summary>
	/// Gate for PustiAnimaciju. It is false while a styling animation is scheduled or playing, and
	/// SacekajZaPonovo or OnEnable set it back to true.
	/// </summary>
	bool animMenjaStajling = true;

	/// <summary>
	/// Name of the object hit on mouse down. AnimacijaDugmeta keeps it so the release animation
	/// targets the same button, even if the pointer has moved.
	/// </summary>
	private string pom = string.Empty;
	
	/// <summary>
	/// Cleared each time the screen is enabled, and set when the premium purchase flow is opened
	/// from this screen.
	/// </summary>
	public static bool buyFullGameIzDressUp = false;
	
	public GameObject PozadinaZaDressUpNova;
	/// <summary>
	/// Root of the colour picker. Its child "MenjanjeBojaSlider" must carry a
	/// SliderClickerRotational for UpaliSliderZaBoje.
	/// </summary>
	public GameObject MenjanjeBoja;
	
	/// <summary>
	/// A nonzero entry marks that skin index as colourable for DaLiSeBojiElement; only skin 0 is.
	/// The eight colours below are picked by the index stored under "BojaSkinaModela"+skin.
	/// </summary>
	public static int[] nizZaBojenjeSkinaModela = new int[]{ 1, 0, 0, 0, 0, 0, 0};
	public static Color[] bojeZaBojenjeSkinaModela = new Color[] { new Color(255/255f, 255/255f, 255/255f), 
																   new Color(159/255f, 227/255f, 242/255f),
																   new Color(247/255f, 184/255f, 234/255f), 
																   new Color(215/255f, 184/255f, 247/255f), 
																   new Color(239/255f, 217/255f, 174/255f), 
																   new Color(247/255f, 199/255f, 184/255f), 
																   new Color(118/255f, 118/255f, 118/255f), 
																   new Color(173/255f, 228/255f, 164/255f) };
	
	//kape
	public static int[] nizZaBojenjeKapa = new int[]{ 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 1, 0, 1, 0, 0, 0, 0, 1, 0};
	/// <summary>
	/// nizZaBojenjeKapa above flags colourable kape (1, 6, 10, 12 and 17). This 12-colour palette
	/// is indexed by the value stored under "BojaKapeModela"+index, which defaults to 0.
	/// </summary>
	public static Color[] bojeZaBojenjeKapa = new Color[] { new Color(128/255f, 212/255f, 253/255f),
																		new Color(188/255f, 255/255f, 107/255f),//svetlo zelena
																		new Color(247/255f, 236/255f, 98/255f),
																		new Color(255/255f, 189/255f, 103/255f),
																		new Color(236/255f, 170/255f, 190/255f), 
																		new Color(247/255f, 175/255f, 243/255f),
																		new Color(193/255f, 218/255f, 240/255f),
																		new Color(137/255f, 238/255f, 241/255f), 
																		new Color(245/255f, 147/255f, 118/255f), 
																		new Color(254/255f, 247/255f, 217/255f), 
																		new Color(157/255f, 142/255f, 218/255f), 
																		new Color(255/255f, 91/255f, 96/255f)};
	
	//Outfiti
	public static int[] nizZaBojenjeOutfita = new int[]{ 0, 1, 1, 0, 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 1};//ukupno je 22 outfita
	/// <summary>
	/// nizZaBojenjeOutfita flags outfits 1, 2, 4, 6, 14, 18 and 21 as colourable. This palette has
	/// the same colours as the kape one and is indexed by "BojaOutfitaModela"+index.
	/// </summary>
	public static Color[] bojeZaBojenjeOutfita = new Color[] { new Color(128/255f, 212/255f, 253/255f),
																		new Color(188/255f, 255/255f, 107/255f),//svetlo zelena
																		new Color(247/255f, 236/255f, 98/255f),
																		new Color(255/255f, 189/255f, 103/255f),
																		new Color(236/255f, 170/255f, 190/255f), 
																		new Color(247/255f, 175/255f, 243/255f),
																		new Color(193/255f, 218/255f, 240/255f),
																		new Color(137/255f, 238/255f, 241/255f), 
																		new Color(245/255f, 147/255f, 118/255f), 
																		new Color(254/255f, 247/255f, 217/255f), 
																		new Color(157/255f, 142/255f, 218/255f), 
																		new Color(255/255f, 91/255f, 96/255f)};
	
	/// <summary>
	/// Seeds the PlayerPrefs flags once per install, guarded by the "BesplatnoDressUp" key.
	/// Elsewhere only the presence of these keys is tested, never their value. The suffix marks
	/// ownership (Nove/Novi), that the item is purchasable at all (Kupljene/Kupljeno), or that it
	/// has been seen (NoveNew). "BesplatnoDressUp" is written last, so an interrupted run repeats;
	/// every loop write is guarded by HasKey, so repeating does no harm.
	/// </summary>
	void Awake()
	{
		if(!PlayerPrefs.HasKey("BesplatnoDressUp"))
		{
			
			// Index 0 is seeded directly: oci 0 and skin 0 become owned, and index 0 of kape,
			// brade, odelo, skin and naocare becomes purchasable.
			int i = 0;
			PlayerPrefs.SetString("OciNove"+ i.ToString(), "aaa");
			PlayerPrefs.SetString("SkinNovi"+ i.ToString(), "aaa");

			// Marking kape 0 as seen keeps it out of the new-item count. It could not count
			// anyway, because its level is 1.
			PlayerPrefs.SetString("KapeNoveNew"+ i.ToString(), "aaa");
			PlayerPrefs.SetString("KapeKupljene"+ i.ToString(), "aaa");
						
			PlayerPrefs.SetString("BradeBrkoviNoveNew"+ i.ToString(), "aaa");
			PlayerPrefs.SetString("BradeBrkoviKupljene"+ i.ToString(), "aaa");
			
			PlayerPrefs.SetString("OdeloKupljeno"+ i.ToString(), "aaa");
			PlayerPrefs.SetString("SkinKupljen"+ i.ToString(), "aaa");
			
			PlayerPrefs.SetString("NaocareNoveNew"+ i.ToString(), "aaa");
			PlayerPrefs.SetString("NaocareKupljene"+ i.ToString(), "aaa");
			// An item above level 1 gets both its ownership key and its purchasable key, so it is
			// free to equip once the player reaches its level. It also gets a purchasable key,
			// which ProveriDeo needs before it will mark the item seen.
			for(i = 0; i < KapeLeveli.Length; i++)
			{
				if(KapeLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("KapeNove"+ i.ToString()))
					{
						PlayerPrefs.SetString("KapeNove"+ i.ToString(), "aaa");
					}
					
					if(!PlayerPrefs.HasKey("KapeKupljene"+ i.ToString()))
					{
						PlayerPrefs.SetString("KapeKupljene"+ i.ToString(), "aaa");
					}
				}
			}
			
			for(i = 0; i < BradeBrkoviLeveli.Length; i++)
			{
				if(BradeBrkoviLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("BradeBrkoviNove"+ i.ToString()))
					{
						PlayerPrefs.SetString("BradeBrkoviNove"+ i.ToString(), "aaa");
					}
									
					if(!PlayerPrefs.HasKey("BradeBrkoviKupljene"+ i.ToString()))
					{
						PlayerPrefs.SetString("BradeBrkoviKupljene"+ i.ToString(), "aaa");
					}
				}
			}
			
			// Unlike the other categories, every oci index gets a purchasable key whatever its
			// level. Only items above level 1 are seeded as owned.
			for(i = 0; i < OciLeveli.Length; i++)
			{
				if(OciLeveli[i] > 1 && (!PlayerPrefs.HasKey("OciNove"+ i.ToString())))
				{
					PlayerPrefs.SetString("OciNove"+ i.ToString(), "aaa");
				}
				
				if(!PlayerPrefs.HasKey("OciKupljene"+ i.ToString()))
				{
					PlayerPrefs.SetString("OciKupljene"+ i.ToString(), "aaa");
				}
			}
			
			for(i = 0; i < NaocareLeveli.Length; i++)
			{
				if(NaocareLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("NaocareNove"+ i.ToString()))
					{
						PlayerPrefs.SetString("NaocareNove"+ i.ToString(), "aaa");
					}
									
					if(!PlayerPrefs.HasKey("NaocareKupljene"+ i.ToString()))
					{
						PlayerPrefs.SetString("NaocareKupljene"+ i.ToString(), "aaa");
					}
				}
			}
			
			for(i = 0; i < OdelaLeveli.Length; i++)
			{
				if(OdelaLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("OdelaNovi"+ i.ToString()))
					{
						Debug.Log("Upis za odela 6 za indeks: " + i);
						PlayerPrefs.SetString("OdelaNovi"+ i.ToString(), "aaa");
					}
					
					if(!PlayerPrefs.HasKey("OdeloKupljeno"+ i.ToString()))
					{
						PlayerPrefs.SetString("OdeloKupljeno"+ i.ToString(), "aaa");
					}
				}
			}
			
			for(i = 0; i < SkinLeveli.Length; i++)
			{
				if(SkinLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("SkinNovi"+ i.ToString()))
					{
						PlayerPrefs.SetString("SkinNovi"+ i.ToString(), "aaa");
					}
					
					if(!PlayerPrefs.HasKey("SkinKupljen"+ i.ToString()))
					{
						PlayerPrefs.SetString("SkinKupljen"+ i.ToString(), "aaa");
					}
				}
			}

			// Outfits follow the oci pattern: every index is purchasable, and only items above
			// level 1 are owned for free.
			for(i = 0; i < OutfitiLeveli.Length; i++)
			{
				if(OutfitiLeveli[i] > 1 && (!PlayerPrefs.HasKey("OutfitiNove"+ i.ToString())))
				{
					PlayerPrefs.SetString("OutfitiNove"+ i.ToString(), "aaa");
				}
				
				if(!PlayerPrefs.HasKey("OutfitiKupljene"+ i.ToString()))
				{
					PlayerPrefs.SetString("OutfitiKupljene"+ i.ToString(), "aaa");
				}
			}
			
			PlayerPrefs.SetString("BesplatnoDressUp", "sss");
		}
	}//kraj Awake
	
	private void PodesiModelIKameru()
	{
		PodesiModel();
		
		PodesiKameruZaSobu();
	}
	
	/// <summary>
	/// Every size branch from 1 to 6 applies the same position and scale, and a missing key
	/// defaults to size 1. Any other stored value leaves the position and scale unchanged, but the
	/// rotation is still reset below.
	/// </summary>
	private void PodesiModel()
	{
		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 1);
		
		if(velicinaPande == 1)
		{
			PandaModel.position = PozicijePandePoSobama.PozMalogPsaDressUpSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDressUpSoba;
		}
		else if(velicinaPande == 2)
		{
			PandaModel.position = PozicijePandePoSobama.PozMalogPsaDressUpSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDressUpSoba;
		}
		else if(velicinaPande == 3)
		{
			PandaModel.position = PozicijePandePoSobama.PozMalogPsaDressUpSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDressUpSoba;
		}
		else if(velicinaPande == 4)
		{
			PandaModel.position = PozicijePandePoSobama.PozMalogPsaDressUpSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDressUpSoba;
		}
		else if(velicinaPande == 5)
		{
			PandaModel.position = PozicijePandePoSobama.PozMalogPsaDressUpSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDressUpSoba;
		}
		else if(velicinaPande == 6)
		{
			PandaModel.position = PozicijePandePoSobama.PozMalogPsaDressUpSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDressUpSoba;
		}
		Velicina3DModela.eulerAngles = Vector3.zero;
	}
	
	
	/// <summary>
	/// Resets the main camera to the room pose. The FOV set here matches
	/// fieldOfViewOdmaknuteKamere, so the first zoom-out has nothing left to animate.
	/// </summary>
	private void PodesiKameruZaSobu()
	{
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereDressUpSobaMaliPas; 
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereDressUpSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereDressUpSobaMaliPas;
	}
	

	/// <summary>
	/// Runs on each entry: set up the model and camera, start the idle animation, load the equipped
	/// set, then select a tab, which dresses the model and refreshes the buttons and notification
	/// badges.
	/// </summary>
	void OnEnable()
	{
		buyFullGameIzDressUp = false;
		
		PodesiModelIKameru();
		
		RenderSettings.ambientLight = Color.white;
		
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		animacije.PustiMiddleAnim();
		// This is set before Selektuj so the first Postavi call of the dressing schedules a
		// styling animation on entry.
		animMenjaStajling = true;
		
		// Missing keys default to -1 (nothing worn), except oko and skin, which default to 0
		// because those categories have no empty slot.
		BrIzabranekojeNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
		BrIzabranekojeKape = PlayerPrefs.GetInt("kojeKape", -1);
		BrIzabranekojeBradeBrkovi = PlayerPrefs.GetInt("kojeBradeBrkovi", -1);
		BrIzabranekojeOdelo = PlayerPrefs.GetInt("kojeOdelo", -1);
		BrIzabranekojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
		BrIzabranekojeOko = PlayerPrefs.GetInt("kojeOko", 0);
		BrIzabranekojeOutfit = PlayerPrefs.GetInt("kojiOutfit", -1);
		
		BrTrenutnekojeNaocare = BrIzabranekojeNaocare;
		BrTrenutnekojeKape = BrIzabranekojeKape;
		BrTrenutnekojeBradeBrkovi = BrIzabranekojeBradeBrkovi;
		BrTrenutnekojeOdelo = BrIzabranekojeOdelo;
		BrTrenutnekojiSkin = BrIzabranekojiSkin;
		BrTrenutnekojeOko = BrIzabranekojeOko;
		BrTrenutnekojeOutfit = BrIzabranekojeOutfit;
		
		// The screen opens on the odelo tab (3) if an odelo is equipped, and on tab 0 otherwise.
		int tmp = 0;
		if(BrIzabranekojeOdelo != -1)
		{
			tmp = 3;
		}

		
		Selektuj(tmp);	
		
		PodesiNotifikacijeNovihStvari();
	}
	
	/// <summary>
	/// Clearing animMenjaStajling first stops the Postavi calls inside
	/// VracaSeIzDressUpaVratiIzabrane from scheduling another styling animation. The pending re-arm
	/// and sound are cancelled by name.
	/// </summary>
	void OnDisable()
	{
		animMenjaStajling = false;
		
		CancelInvoke("SacekajZaPonovo");
		StopCoroutine("ZvukZaStajling");
		
		// The equipped set is saved and the model redressed only when Komunikacija.mozeDisable is
		// true. Otherwise the in-memory choices are not written to PlayerPrefs.
		if(Komunikacija.mozeDisable)
		{
			VracaSeIzDressUpaVratiIzabrane();
		}
		
		kojiZvuk.ZaustaviSveZvuke();
	}
	
	/// <summary>
	/// Switches the active category: sets the zoom direction, highlights that tab's blue button,
	/// resets the preview to the equipped set, and refreshes the action button and texts.
	/// </summary>
	public void Selektuj(int deo)
	{
		TrenutnoSelektovan = deo;
		
		// Only tab 1 (oci) zooms the camera in, and every other tab zooms out. Update animates the
		// change.
		if(deo == 1)
		{
			primiceKameru = true;
			odmiceKameru = false;
		}
		else
		{
			primiceKameru = false;
			odmiceKameru = true;
		}

		for(int i = 0; i < PlaviDugmici.Length; i++)
		{
			if(i == deo)
			{
				// The blink animator sits on the blue button's grandparent and is found by name.
				// GameObject.Find returns only active objects, so a hidden tab object is skipped.
				string ColderName = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				PlaviDugmici[i].SetActive(true);
				if(GameObject.Find(ColderName) != null && GameObject.Find(ColderName).GetComponent<Animator>() != null)
				{
				   	GameObject.Find(ColderName).GetComponent<Animator>().SetBool("treperiDugme", true);
				}
			}
			else
			{
				PlaviDugmici[i].SetActive(false);
				
				string ColderName = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				if(GameObject.Find(ColderName) != null && GameObject.Find(ColderName).GetComponent<Animator>() != null)
				{
			      	GameObject.Find(ColderName).GetComponent<Animator>().SetBool("treperiDugme", false);
				}
			}
		}
		

		// Any unconfirmed preview from the previous tab is discarded here, before ProveriDeo reads
		// the preview indices.
		VratiNaOdabrane();
		ProveriDeo();
	}
	
	/// <summary>
	/// For the active category, picks the action button by checking in this order: button 0 if the
	/// preview is the equipped item; 1 if it is the empty slot (-1) or owned; 4 if its purchasable
	/// key is missing; 2 if its level is reached but it is not owned; 3 if its level is not
	/// reached. It then fills the texts, marks newly seen items and toggles the colour picker.
	/// </summary>
	public void ProveriDeo()
	{
		bool NoviStuff = false;
		if(TrenutnoSelektovan == 0)
		{
			Debug.Log("Vrednost upisana pod kljucem KapeKupljene"+BrTrenutnekojeKape.ToString()+" je "+PlayerPrefs.GetString("KapeKupljene"+BrTrenutnekojeKape.ToString()));
			Debug.Log("---> Prolaz 1 index trenutne kape "+BrTrenutnekojeKape);
			// Worked example for kape 5 with -1 equipped: 5 differs from -1 and is not -1. Awake
			// seeds "KapeKupljene" only for index 0 and for items above level 1, so
			// "KapeKupljene5" is absent and button 4 is shown.
			if(BrTrenutnekojeKape == BrIzabranekojeKape)
			{
				Debug.Log("---> Prolaz 2");
				PromeniDugme(0);
			}
			else if(BrTrenutnekojeKape == -1)
			{
				Debug.Log("---> Prolaz 3");
				PromeniDugme(1);
			}
			else if(!PlayerPrefs.HasKey("KapeKupljene"+BrTrenutnekojeKape.ToString()))
			{
				Debug.Log("---> Prolaz 4");
				PromeniDugme(4);
			}
			else if(KapeLeveli[BrTrenutnekojeKape] <= LevelKontroler.level)
			{
				Debug.Log("---> Prolaz 5");
				if(PlayerPrefs.HasKey("KapeNove"+BrTrenutnekojeKape.ToString()))
				{
					Debug.Log("---> Prolaz 6");
					PromeniDugme(1);
				}
				else
				{
					Debug.Log("---> Prolaz 7");
					PromeniDugme(2);
				}
				
				
				// The item is marked as seen only in this reached-and-purchasable branch.
				// IspitajSledeciElement then skips it, which lets repeated jumps move on to the
				// next new item.
				if(!PlayerPrefs.HasKey("KapeNoveNew" + BrTrenutnekojeKape.ToString()))
				{
					if(KapeLeveli[BrTrenutnekojeKape] > 1)
					{
						PlayerPrefs.SetString("KapeNoveNew" + BrTrenutnekojeKape.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			// Negative indices show text 157 and clear the level and price. imeZakljucanoText is
			// left as it was in that case.
			if(BrTrenutnekojeKape != -1 && BrTrenutnekojeKape != -2)
			{
				imeDelaText.text = xml.VratiMiTekst(brojkeZaKape[BrTrenutnekojeKape]);
				
				unlocksAtText.text = "" + KapeLeveli[BrTrenutnekojeKape].ToString();
				cenaItemaText.text = ""+ceneKape[BrTrenutnekojeKape].ToString();
				imeZakljucanoText.text = xml.VratiMiTekst2(168);
			}
			else
			{
				imeDelaText.text = xml.VratiMiTekst(157);
				
				unlocksAtText.text = string.Empty;
				cenaItemaText.text = string.Empty;
			}
		}
		else if(TrenutnoSelektovan == 1)
		{
			// Oci has no -1 check because its preview always stays within 0..16; the arrays below
			// index it directly.
			if(BrTrenutnekojeOko == BrIzabranekojeOko)
			{
				PromeniDugme(0);
			}
			else if(!PlayerPrefs.HasKey("OciKupljene"+BrTrenutnekojeOko.ToString()))
			{
				PromeniDugme(4);
			}
			else if(OciLeveli[BrTrenutnekojeOko] <= LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("OciNove"+BrTrenutnekojeOko.ToString()))
				{
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				
				if(!PlayerPrefs.HasKey("OciNoveNew" + BrTrenutnekojeOko.ToString()))
				{
					if(OciLeveli[BrTrenutnekojeOko] > 1)
					{
						PlayerPrefs.SetString("OciNoveNew" + BrTrenutnekojeOko.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			// Text ids come from brojkeZaOci. The last eye id, 34, is the same as the first
			// naocare id.
			imeDelaText.text = xml.VratiMiTekst(brojkeZaOci[BrTrenutnekojeOko]);
			
			unlocksAtText.text = "" + OciLeveli[BrTrenutnekojeOko].ToString();
			cenaItemaText.text = ""+ ceneOci[BrTrenutnekojeOko].ToString();
			imeZakljucanoText.text = xml.VratiMiTekst2(168);
		}	
		else if(TrenutnoSelektovan == 2)
		{
			if(BrTrenutnekojeNaocare == BrIzabranekojeNaocare)
			{
				PromeniDugme(0);
			}
			else if(BrTrenutnekojeNaocare == -1)
			{
				PromeniDugme(1);
			}
			else if(!PlayerPrefs.HasKey("NaocareKupljene"+BrTrenutnekojeNaocare.ToString()))
			{
				PromeniDugme(4);
			}
			else if(NaocareLeveli[BrTrenutnekojeNaocare] <= LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("NaocareNove"+BrTrenutnekojeNaocare.ToString()))
				{
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				
				
				if(!PlayerPrefs.HasKey("NaocareNoveNew"+BrTrenutnekojeNaocare.ToString()))
				{
					if(NaocareLeveli[BrTrenutnekojeNaocare] > 1)
					{
						PlayerPrefs.SetString("NaocareNoveNew"+BrTrenutnekojeNaocare.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			Debug.Log("Provera " + BrTrenutnekojeNaocare);
			if(BrTrenutnekojeNaocare != -1 && BrTrenutnekojeNaocare != -2)
			{
				imeDelaText.text = xml.VratiMiTekst(brojkeZaNaocare[BrTrenutnekojeNaocare]);
				unlocksAtText.text = "" + NaocareLeveli[BrTrenutnekojeNaocare].ToString();
				cenaItemaText.text = ""+ceneNaocare[BrTrenutnekojeNaocare].ToString();
				imeZakljucanoText.text = xml.VratiMiTekst2(168);
			}
			else
			{
				imeDelaText.text = xml.VratiMiTekst(157);
				
				unlocksAtText.text = string.Empty;
				cenaItemaText.text = string.Empty;
			}
		}
		else if(TrenutnoSelektovan == 3)
		{
			// On this tab, UpaliOdelaUgasiOstalo has already replaced a -1 preview with odelo 0.
			// So -1 appears here only when the preview matches an equipped -1, and that case is
			// handled by the first branch.
			Debug.Log("BrTrenutnekojeOdelo" + BrTrenutnekojeOdelo);
			if(BrTrenutnekojeOdelo == BrIzabranekojeOdelo)
			{
				PromeniDugme(0);
			}
			else if(BrTrenutnekojeOdelo == -1)
			{
				PromeniDugme(1);
			}
			else if(!PlayerPrefs.HasKey("OdeloKupljeno"+BrTrenutnekojeOdelo.ToString()))
			{
				PromeniDugme(4);
			}
			else if(OdelaLeveli[BrTrenutnekojeOdelo] <= LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("OdelaNovi"+BrTrenutnekojeOdelo.ToString()))
				{
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				
				if(!PlayerPrefs.HasKey("OdelaNoviNew"+BrTrenutnekojeOdelo.ToString()))
				{
					if(OdelaLeveli[BrTrenutnekojeOdelo] > 1)
					{
						Debug.Log("Upis za odela 1");
						PlayerPrefs.SetString("OdelaNoviNew"+BrTrenutnekojeOdelo.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			if(BrTrenutnekojeOdelo != -1 && BrTrenutnekojeOdelo != -2)
			{
				imeDelaText.text = xml.VratiMiTekst(brojkeZaOdela[BrTrenutnekojeOdelo]);
				
				unlocksAtText.text = "" + OdelaLeveli[BrTrenutnekojeOdelo].ToString();
				cenaItemaText.text = ""+ceneOdela[BrTrenutnekojeOdelo].ToString();
				imeZakljucanoText.text = xml.VratiMiTekst2(168);
			}
			else
			{
				imeDelaText.text = xml.VratiMiTekst(157);
				
				unlocksAtText.text = string.Empty;
				cenaItemaText.text = string.Empty;
			}
		}
		else if(TrenutnoSelektovan == 4)
		{
			// Skin, like oci, has no empty slot, so BrTrenutnekojiSkin must be in the range 0..6.
			if(BrTrenutnekojiSkin == BrIzabranekojiSkin)
			{
				PromeniDugme(0);
			}
			else if(!PlayerPrefs.HasKey("SkinKupljen"+BrTrenutnekojiSkin.ToString()))
			{
				PromeniDugme(4);
			}
			else if(SkinLeveli[BrTrenutnekojiSkin] <= LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("SkinNovi"+BrTrenutnekojiSkin.ToString()))
				{
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				
				
				if(!PlayerPrefs.HasKey("SkinNoviNew"+BrTrenutnekojiSkin.ToString()))
				{
					if(SkinLeveli[BrTrenutnekojiSkin] > 1)
					{
						PlayerPrefs.SetString("SkinNoviNew"+BrTrenutnekojiSkin.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			imeDelaText.text = xml.VratiMiTekst(brojkeZaSkin[BrTrenutnekojiSkin]);
			
			unlocksAtText.text = "" + SkinLeveli[BrTrenutnekojiSkin].ToString();
			cenaItemaText.text = ""+ceneSkinova[BrTrenutnekojiSkin].ToString();
			imeZakljucanoText.text = xml.VratiMiTekst2(168);
		}
		else if(TrenutnoSelektovan == 5)
		{
			Debug.Log("BrTrenutnekojiOutfit" + BrTrenutnekojeOutfit);
			Debug.Log("BrIzabranekojeOutfit" + BrIzabranekojeOutfit);
			if(BrTrenutnekojeOutfit == BrIzabranekojeOutfit)
			{
				PromeniDugme(0);
			}
			else if(BrTrenutnekojeOutfit == -1)
			{
				PromeniDugme(1);
			}
			else if(!PlayerPrefs.HasKey("OutfitiKupljene"+BrTrenutnekojeOutfit.ToString()))
			{
				PromeniDugme(4);
			}
			else if(OutfitiLeveli[BrTrenutnekojeOutfit] <= LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("OutfitiNove"+BrTrenutnekojeOutfit.ToString()))
				{
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				
				
				if(!PlayerPrefs.HasKey("OutfitiNoveNew"+BrTrenutnekojeOutfit.ToString()))
				{
					if(OutfitiLeveli[BrTrenutnekojeOutfit] > 1)
					{
						PlayerPrefs.SetString("OutfitiNoveNew"+BrTrenutnekojeOutfit.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			if(BrTrenutnekojeOutfit != -1 && BrTrenutnekojeOutfit != -2)
			{
				// Both branches look up the same text and differ only in the log line.
				if(BrTrenutnekojeOutfit == 0)
				{
					Debug.Log("Setuje ime dela teksta za outfit 1" + brojkeZaOutfite[BrTrenutnekojeOutfit]);
					imeDelaText.text = xml.VratiMiTekst(brojkeZaOutfite[BrTrenutnekojeOutfit]);
				}
				else
				{
					Debug.Log("Setuje ime dela teksta za outfit 2" + brojkeZaOutfite[BrTrenutnekojeOutfit]);
					imeDelaText.text = xml.VratiMiTekst(brojkeZaOutfite[BrTrenutnekojeOutfit]);
				}
				
				unlocksAtText.text = "" + OutfitiLeveli[BrTrenutnekojeOutfit].ToString();
				cenaItemaText.text = ""+ceneOutfita[BrTrenutnekojeOutfit].ToString();
				imeZakljucanoText.text = xml.VratiMiTekst2(168);
			}
			else
			{
				imeDelaText.text = xml.VratiMiTekst(157);
				
				unlocksAtText.text = string.Empty;
				cenaItemaText.text = string.Empty;
			}
		}
		else if(TrenutnoSelektovan == 6)
		{
			if(BrTrenutnekojeBradeBrkovi == BrIzabranekojeBradeBrkovi)
			{
				PromeniDugme(0);
			}
			else if(BrTrenutnekojeBradeBrkovi == -1)
			{
				PromeniDugme(1);
			}
			else if(!PlayerPrefs.HasKey("BradeBrkoviKupljene"+BrTrenutnekojeBradeBrkovi.ToString()))
			{
				PromeniDugme(4);
			}
			else if(BradeBrkoviLeveli[BrTrenutnekojeBradeBrkovi] <= LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("BradeBrkoviNove"+BrTrenutnekojeBradeBrkovi.ToString()))
				{
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				
				if(!PlayerPrefs.HasKey("BradeBrkoviNoveNew"+BrTrenutnekojeBradeBrkovi.ToString()))
				{
					if(BradeBrkoviLeveli[BrTrenutnekojeBradeBrkovi] > 1)
					{
						PlayerPrefs.SetString("BradeBrkoviNoveNew"+BrTrenutnekojeBradeBrkovi.ToString(), "aaa");
						NoviStuff = true;
					}
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			if(BrTrenutnekojeBradeBrkovi != -1 && BrTrenutnekojeBradeBrkovi != -2)
			{
				imeDelaText.text = xml.VratiMiTekst(brojkeZaBradeBrkovi[BrTrenutnekojeBradeBrkovi]);
				unlocksAtText.text = "" + BradeBrkoviLeveli[BrTrenutnekojeBradeBrkovi].ToString();
				cenaItemaText.text = ""+ceneBradeBrkovi[BrTrenutnekojeBradeBrkovi].ToString();
				imeZakljucanoText.text = xml.VratiMiTekst2(168);
			}
			else
			{
				imeDelaText.text = xml.VratiMiTekst(157);
				
				unlocksAtText.text = string.Empty;
				cenaItemaText.text = string.Empty;
			}
		}
		
		// The NewStuff marker appears only when this call has just marked an item as seen. Any
		// later refresh hides it again.
		if(NoviStuff)
		{
			NoviStuff = false;
			NewStuff.SetActive(true);
		}
		else
		{
			NewStuff.SetActive(false);
		}
		
		// Runs last so the picker reflects the preview index settled above.
		ProveriDaLiDaPaliSliderBoja();
	}//kraj ProveriDeo
	
	/// <summary>
	/// Counts, per category, the items whose level is above 1, has been reached by
	/// LevelKontroler.level, and that have no "seen" key, then shows or hides each badge. For
	/// example, if KapeLeveli[3] were 5 at player level 6 with no "KapeNoveNew3" key, notifKape
	/// would show "1". With every level at 1, every count is 0.
	/// </summary>
	private void PodesiNotifikacijeNovihStvari()
	{
		brojNovihKapa = 0;
		brojNovihBradeBrkovi = 0;
		brojNovihOci = 0;
		brojNovihNaocare = 0;
		brojNovihOdela = 0;
		brojNovihSkinova = 0;
		brojNovihOutfita = 0;
		//Kape
		for(int i = 0; i < KapeLeveli.Length; i++)
		{
			if(KapeLeveli[i] <= LevelKontroler.level)
			{
				if(KapeLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("KapeNoveNew" + i.ToString()))
					{
						brojNovihKapa++;
					}
				}
			}
		}
		
		//Brade i Brkovi
		for(int i = 0; i < BradeBrkoviLeveli.Length; i++)
		{
			if(BradeBrkoviLeveli[i] <= LevelKontroler.level)
			{
				if(BradeBrkoviLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("BradeBrkoviNoveNew" + i.ToString()))
					{
						brojNovihBradeBrkovi++;
					}
				}
			}
		}
		
		//Oci
		for(int i = 0; i < OciLeveli.Length; i++)
		{
			if(OciLeveli[i] <= LevelKontroler.level)
			{
				if(OciLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("OciNoveNew" + i.ToString()))
					{
						brojNovihOci++;
					}
				}
			}
		}
		
		//Naocare
		for(int i = 0; i < NaocareLeveli.Length; i++)
		{
			if(NaocareLeveli[i] <= LevelKontroler.level)
			{
				if(NaocareLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("NaocareNoveNew" + i.ToString()))
					{
						brojNovihNaocare++;
					}
				}
			}
		}
		
		//Odela
		for(int i = 0; i < OdelaLeveli.Length; i++)
		{
			if(OdelaLeveli[i] <= LevelKontroler.level)
			{
				if(OdelaLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("OdelaNoviNew" + i.ToString()))
					{
						brojNovihOdela++;
					}
				}
			}
		}
		
		//Skinovi
		for(int i = 0; i < SkinLeveli.Length; i++)
		{
			if(SkinLeveli[i] <= LevelKontroler.level)
			{
				if(SkinLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("SkinNoviNew" + i.ToString()))
					{
						brojNovihSkinova++;
					}
				}
			}
		}
		
		//Outfiti
		for(int i = 0; i < OutfitiLeveli.Length; i++)
		{
			if(OutfitiLeveli[i] <= LevelKontroler.level)
			{
				if(OutfitiLeveli[i] > 1)
				{
					if(!PlayerPrefs.HasKey("OutfitiNoveNew" + i.ToString()))
					{
						brojNovihOutfita++;
					}
				}
			}
		}
		
		Debug.Log("Broj novih odela iz dressup soba skripte" + brojNovihOdela);
		
		// A badge is shown only for a positive count, and the count text is written on its second
		// child.
		if(brojNovihKapa > 0)
		{
			notifKape.SetActive(true);
			notifKape.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihKapa.ToString();
		}
		else
		{
			notifKape.SetActive(false);
		}
		
		if(brojNovihBradeBrkovi > 0)
		{
			notifBradeBrkovi.SetActive(true);
			notifBradeBrkovi.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihBradeBrkovi.ToString();
		}
		else
		{
			notifBradeBrkovi.SetActive(false);
		}
		
		if(brojNovihOci > 0)
		{
			notifOci.SetActive(true);
			notifOci.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOci.ToString();
		}
		else
		{
			notifOci.SetActive(false);
		}
		
		if(brojNovihNaocare > 0)
		{
			notifNaocare.SetActive(true);
			notifNaocare.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihNaocare.ToString();
		}
		else
		{
			notifNaocare.SetActive(false);
		}
		
		if(brojNovihOdela > 0)
		{
			notifOdela.SetActive(true);
			notifOdela.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOdela.ToString();
		}
		else
		{
			notifOdela.SetActive(false);
		}
		
		if(brojNovihSkinova > 0)
		{
			notifSkin.SetActive(true);
			notifSkin.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihSkinova.ToString();
		}
		else
		{
			notifSkin.SetActive(false);
		}
		
		if(brojNovihOutfita > 0)
		{
			notifOutfit.SetActive(true);
			notifOutfit.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOutfita.ToString();
		}
		else
		{
			notifOutfit.SetActive(false);
		}
		
		brojNovihKapa = 0;
		brojNovihOci = 0;
		brojNovihNaocare = 0;
		brojNovihOdela = 0;
		brojNovihSkinova = 0;
		brojNovihOutfita = 0;
		
	}
	
	/// <summary>
	/// Returns true and stores in noviBroj the lowest index in category arg that is unlocked, above
	/// level 1 and not yet seen. Arg uses the tab numbers 0..6, and any other value returns false.
	/// ProveriDeo marking that item seen is what moves the next call on to the following index.
	/// </summary>
	bool IspitajSledeciElement(int arg)
	{
		if(arg == 0)//Kape
		{
			for(int i = 0; i < KapeLeveli.Length; i++)
			{
				if(KapeLeveli[i] <= LevelKontroler.level)
				{
					if(KapeLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("KapeNoveNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		else if(arg == 1)//Oci
		{
			for(int i = 0; i < OciLeveli.Length; i++)
			{
				if(OciLeveli[i] <= LevelKontroler.level)
				{
					if(OciLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("OciNoveNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		else if(arg == 2)//Naocare
		{
			for(int i = 0; i < NaocareLeveli.Length; i++)
			{
				if(NaocareLeveli[i] <= LevelKontroler.level)
				{
					if(NaocareLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("NaocareNoveNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		else if(arg == 3)//Odela
		{
			for(int i = 0; i < OdelaLeveli.Length; i++)
			{
				if(OdelaLeveli[i] <= LevelKontroler.level)
				{
					if(OdelaLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("OdelaNoviNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		else if(arg == 4)//Skin
		{
			for(int i = 0; i < SkinLeveli.Length; i++)
			{
				if(SkinLeveli[i] <= LevelKontroler.level)
				{
					if(SkinLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("SkinNoviNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		else if(arg == 5)//Outfit
		{
			for(int i = 0; i < OutfitiLeveli.Length; i++)
			{
				if(OutfitiLeveli[i] <= LevelKontroler.level)
				{
					if(OutfitiLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("OutfitiNoveNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		else if(arg == 6)//Brade i brkovi
		{
			for(int i = 0; i < BradeBrkoviLeveli.Length; i++)
			{
				if(BradeBrkoviLeveli[i] <= LevelKontroler.level)
				{
					if(BradeBrkoviLeveli[i] > 1)
					{
						if(!PlayerPrefs.HasKey("BradeBrkoviNoveNew" + i.ToString()))
						{
							noviBroj = i;
							return true;
						}
					}
				}
			}
		}
		
		Debug.Log("********* false *********** ");
		
		return false;
	}
	
	/// <summary>
	/// Hides all five odelo-specific extra pieces. PostaviOdelo then turns on at most one of them.
	/// </summary>
	private void PogasiDodatneElementeKostima()
	{
		zevsBrada.SetActive(false);
		kaubojKapa.SetActive(false);
		mornarKapa.SetActive(false);
		piratNaocare.SetActive(false);
		ronilacNaocare.SetActive(false);
	}
	
	/// <summary>
	/// The extra pieces are hidden first because PostaviOdelo(-1) returns before it reaches its own
	/// hiding step. The equipped pieces that exclude an odelo are then shown again.
	/// </summary>
	private void UgasiOdelaUpaliOstalo()
	{
		PogasiDodatneElementeKostima();
		
		PostaviOdelo(-1);
		
		PostaviKapu(BrIzabranekojeKape);
		PostaviBradeBrkovi(BrIzabranekojeBradeBrkovi);
		PostaviNaocare(BrIzabranekojeNaocare);
		PostaviOutfit(BrIzabranekojeOutfit);
	}

	/// <summary>
	/// Clears the four pieces that cannot be worn with an odelo, then shows either the previewed
	/// odelo (inside the screen) or the equipped one.
	/// </summary>
	void UpaliOdelaUgasiOstalo(bool unutarDressUpa)
	{
		PostaviKapu(-1);
		PostaviBradeBrkovi(-1);
		PostaviNaocare(-1);
		Debug.Log("Gasi outfit, tj stavlja ga na -1");
		PostaviOutfit(-1);
		if(unutarDressUpa)
		{
			// With no odelo equipped, the preview starts at odelo 0 so the odelo tab always shows
			// one. ProveriDeo then compares 0 with the equipped -1.
			if(BrIzabranekojeOdelo == -1)
			{
				BrTrenutnekojeOdelo = 0;
			}
			PostaviOdelo(BrTrenutnekojeOdelo);
		}
		else
		{
			PostaviOdelo(BrIzabranekojeOdelo);
		}
	}
	
	/// <summary>
	/// Copies the equipped set into the preview and redresses the model. The odelo is shown on the
	/// odelo tab, and also on the oci and skin tabs when one is equipped, because those parts
	/// combine with it. Every other tab shows the non-odelo pieces.
	/// </summary>
	void VratiNaOdabrane()
	{
		BrTrenutnekojeKape = BrIzabranekojeKape;
		BrTrenutnekojeBradeBrkovi = BrIzabranekojeBradeBrkovi;
		BrTrenutnekojeOko = BrIzabranekojeOko;
		BrTrenutnekojeNaocare = BrIzabranekojeNaocare;
		BrTrenutnekojeOdelo = BrIzabranekojeOdelo;
		BrTrenutnekojiSkin = BrIzabranekojiSkin;
		BrTrenutnekojeOutfit = BrIzabranekojeOutfit;
		
		PostaviOci(BrIzabranekojeOko);
		PostaviSkin(BrIzabranekojiSkin);
		
		
		if(TrenutnoSelektovan == 3)
		{
			UpaliOdelaUgasiOstalo(true);
		}
		else if(TrenutnoSelektovan == 1 && BrIzabranekojeOdelo != -1)
		{
			UpaliOdelaUgasiOstalo(true);
		}
		else if(TrenutnoSelektovan == 4 && BrIzabranekojeOdelo != -1)
		{
			UpaliOdelaUgasiOstalo(true);
		}
		else
		{
			UgasiOdelaUpaliOstalo();
		}
	}
	
	
	/// <summary>
	/// Saves all seven equipped indices to the same keys OnEnable reads, then dresses the model in
	/// the equipped set. The odelo and the non-odelo pieces are chosen by whether an odelo is
	/// equipped.
	/// </summary>
	void VracaSeIzDressUpaVratiIzabrane()
	{
		PlayerPrefs.SetInt("KojeNaocare",BrIzabranekojeNaocare);
		PlayerPrefs.SetInt("kojeKape",BrIzabranekojeKape);
		PlayerPrefs.SetInt("kojeBradeBrkovi",BrIzabranekojeBradeBrkovi);
		PlayerPrefs.SetInt("kojeOdelo",BrIzabranekojeOdelo);
		PlayerPrefs.SetInt("kojiSkin",BrIzabranekojiSkin);
		PlayerPrefs.SetInt("kojeOko",BrIzabranekojeOko);
		PlayerPrefs.SetInt("kojiOutfit",BrIzabranekojeOutfit);
		
		PostaviOci(BrIzabranekojeOko);
		PostaviSkin(BrIzabranekojiSkin);
		
		if(BrIzabranekojeOdelo == -1)
		{
			UgasiOdelaUpaliOstalo();
		}
		else
		{				
			UpaliOdelaUgasiOstalo(false);
		}
	}
	
	/// <summary>
	/// Tints the part first if it is colourable, then enables only that part. DaLiSeBojiElement
	/// returns false for -1, so -1 skips the tint and hides every part.
	/// </summary>
	void PostaviKapu(int koja)
	{		
		if(DaLiSeBojiElement(0, koja))
		{
			string bojaPath =  "BojaKapeModela" + (koja).ToString();
			// The stored colour index defaults to 0 and must be within the 12-entry palette.
			int indeksBoje = PlayerPrefs.GetInt(bojaPath, 0);
			kapeObjekti[koja].transform.GetComponent<Renderer>().material.SetColor("_NewColor", bojeZaBojenjeKapa[indeksBoje]);
		}
		
		Resources.UnloadUnusedAssets();
		
		// Null entries in kapeObjekti are skipped in both branches.
		for(int i = 0; i < kapeObjekti.Length; i++)
		{
			if(i == koja)
			{
				if(kapeObjekti[i] != null)
				{
					kapeObjekti[i].SetActive(true);
				}
			}
			else
			{
				if(kapeObjekti[i] != null)
				{
					kapeObjekti[i].SetActive(false);
				}
			}
		}
		PustiAnimaciju();
	}
	
	/// <summary>
	/// Same pattern as PostaviKapu, without tinting: only index koja is enabled, null entries are
	/// skipped, and -1 hides all.
	/// </summary>
	void PostaviBradeBrkovi(int koja)
	{
		for(int i = 0; i < bradeBrkoviObjekti.Length; i++)
		{
			if(i == koja)
			{
				if(bradeBrkoviObjekti[i] != null)
				{
					bradeBrkoviObjekti[i].SetActive(true);
				}
			}
			else
			{
				if(bradeBrkoviObjekti[i] != null)
				{
					bradeBrkoviObjekti[i].SetActive(false);
				}
			}
		}
		PustiAnimaciju();
	}
	
	/// <summary>
	/// Enables only naocareObjekti[koje]; -1 or any out-of-range value hides them all.
	/// </summary>
	void PostaviNaocare(int koje)
	{
		for(int i=0; i<naocareObjekti.Length; i++)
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
		PustiAnimaciju();
	}

	
	/// <summary>
	/// Hides every odelo mesh, maps the odelo index to a mesh slot, loads that odelo's texture onto
	/// the slot, and shows the matching extra piece. Several indices share a slot and differ only
	/// by texture; for example, odelo 14 uses slot 9, like odelo 10.
	/// </summary>
	void PostaviOdelo(int koji)
	{
		for(int i=0; i<odelaObjekti.Length; i++)
		{
			odelaObjekti[i].SetActive(false);
		}
		
		// Odelo indices map to slots as follows: 0 and 4 to 0; 1, 2 and 3 to themselves; 5..9 to
		// 4..8; 10 and 14 to 9; 11 and 12 to 10; 13 to 11; 15 to 12.
		int objekat = 0;
		
		if(koji == 0 || koji == 4)//ronilacko i minjon
		{
			objekat=0;
		}
		else if(koji == 1)//modeling
		{
			objekat=1;
		}
		else if(koji == 2)//modeling 2
		{
			objekat=2;
		}
		else if(koji == 3)//kaubojevsko
		{
			objekat=3;
		}
		else if(koji == 5)//telesce
		{
			objekat=4;
		}
		else if(koji == 6)//japansko
		{
			objekat=5;
		}
		else if(koji == 7)//mornarsko
		{
			objekat=6;
		}
		else if(koji == 8)//ponygirl
		{
			objekat=7;
		}
		else if(koji == 9)//rozi vostice
		{
			objekat=8;
		}
		else if(koji == 10 || koji == 14)//gojzerice
		{
			objekat=9;
		}
		else if(koji == 11 || koji == 12)//iznutar tanke majce
		{
			objekat=10;
		}
		else if(koji == 13)//sofish
		{
			objekat=11;
		}
		else if(koji == 15)//pidzama
		{
			objekat=12;
		}
		else
		{
			Debug.Log("Problem with logic :(");
			return;
		}
		
		// This loop only confirms that koji is within OdelaLeveli. The texture path uses the odelo
		// index, not the slot, so "Skins/Costumes/14" is loaded onto slot 9.
		for(int i=0; i<OdelaLeveli.Length; i++)
		{
			if(i == koji)
			{
				odelaObjekti[objekat].GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load("Skins/Costumes/" + koji.ToString()) as Texture2D;
				odelaObjekti[objekat].SetActive(true);
				Debug.Log("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + odelaObjekti[objekat].name);
			}
		}
		
		PogasiDodatneElementeKostima();
		
		// At most one extra piece is shown, checked in this order. For example, odelo 15 shows
		// zevsBrada, odelo 11 (slot 10) shows piratNaocare, and odelo 3 (slot 3) shows kaubojKapa.
		if(koji == DressUpSoba.indeksZaZevsKostim)
		{
			zevsBrada.SetActive(true);
		}
		else if(objekat == DressUpSoba.indeksZaKaubojKostim)
		{
			kaubojKapa.SetActive(true);
		}
		else if(koji == DressUpSoba.indeksZaMornarKostim)
		{
			mornarKapa.SetActive(true);
		}
		else if(koji == indeksZaPiratKostim)
		{
			piratNaocare.SetActive(true);
		}
		else if(koji == indeksZaRonilacKostim)
		{
			ronilacNaocare.SetActive(true);
		}
		PustiAnimaciju();
	}
	
	
	/// <summary>
	/// Swaps the shared eye material's texture for "Skins/OciTeksture/"+index. Oci has no tint
	/// step.
	/// </summary>
	void PostaviOci(int koja)
	{
		Resources.UnloadUnusedAssets();
		okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/" + koja.ToString()) as Texture2D;
		PustiAnimaciju();
	}
	
	/// <summary>
	/// Loads the skin texture by index, then tints the material. A colourable skin uses its stored
	/// colour, and any other skin is tinted white so a previous tint does not remain.
	/// </summary>
	void PostaviSkin(int koja)
	{
		Resources.UnloadUnusedAssets();
		skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + koja.ToString()) as Texture2D;
		
		if(DaLiSeBojiElement(4, koja))
		{
			string bojaPath =  "BojaSkinaModela" + (koja).ToString();
			int indeksBoje = PlayerPrefs.GetInt(bojaPath, 0);
			skinMaterijal.SetColor("_NewColor",bojeZaBojenjeSkinaModela[indeksBoje]);
		}
		else
		{
			skinMaterijal.SetColor("_NewColor",new Color(255/255f, 255/255f, 255/255f));
		}
		
		PustiAnimaciju();
	}
	
	/// <summary>
	/// Hides all four outfit meshes, puts the outfit's texture on its bucket mesh, and for
	/// colourable outfits adds the "_mask" texture and the stored tint.
	/// </summary>
	void PostaviOutfit(int koji)
	{
		Resources.UnloadUnusedAssets();
		for(int i=0; i<Outfiti.Length; i++)
		{
			Outfiti[i].SetActive(false);
			// Each mesh's mask is replaced by the result of a fixed-path load, so a mask set for
			// an earlier colourable outfit is overwritten.
			Outfiti[i].GetComponent<SkinnedMeshRenderer>().material.SetTexture("_ColorifyMaskTex",Resources.Load("pogresna putanja") as Texture2D);
		}
		
		// Buckets work like this: 13 goes to mesh 1, 18 to mesh 2, 21 to mesh 3. -1 falls into
		// bucket 0, but no loop index equals -1, so everything stays hidden. Values above 21
		// return before the animation.
		int costumeIndexForOutfit = 0;
		if(koji <= 11)
		{
			costumeIndexForOutfit=0;
		}
		else if(koji <= 14)
		{
			costumeIndexForOutfit=1;
		}
		else if(koji <= 20)
		{
			costumeIndexForOutfit=2;
		}
		else if(koji <= 21)
		{
			costumeIndexForOutfit=3;
		}
		else
		{
			Debug.Log("Problem with logic :(");
			return;
		}
		
		
		Debug.Log("Outfit indeks: " + koji);
		Debug.Log("costumeIndexForOutfit: " + costumeIndexForOutfit);
		
		for(int i=0; i<OutfitiLeveli.Length; i++)
		{
			if(i == koji)
			{
				Outfiti[costumeIndexForOutfit].GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load("Skins/Outfits/" + koji.ToString()) as Texture2D;
				Outfiti[costumeIndexForOutfit].SetActive(true);
				
				// Example: outfit 14 is flagged colourable, so mesh 1 gets "Skins/Outfits/14_mask"
				// and the colour stored under "BojaOutfitaModela14".
				if(DaLiSeBojiElement(5, koji))
				{
					string bojaPath =  "BojaOutfitaModela" + (koji).ToString();
					int indeksBoje = PlayerPrefs.GetInt(bojaPath, 0);
					Outfiti[costumeIndexForOutfit].GetComponent<SkinnedMeshRenderer>().material.SetTexture("_ColorifyMaskTex",Resources.Load("Skins/Outfits/" + koji.ToString() +"_mask") as Texture2D);
					Outfiti[costumeIndexForOutfit].GetComponent<SkinnedMeshRenderer>().material.SetColor("_NewColor",bojeZaBojenjeOutfita[indeksBoje]);
					Debug.Log("Postavlja novu boju za outfit na " + bojeZaBojenjeOutfita[indeksBoje]);
					Debug.Log("Postavlja novu masku za outfit sa putanje na: Skins/Outfits/" + koji.ToString() +"_mask");
				}
			}
		}
		

		PustiAnimaciju();
	}
	
	void Update () 
	{
		if(primiceKameru)
		{
			// Each frame closes 10% of the remaining FOV gap. A 10-degree gap becomes 9 after one
			// frame and drops below 0.01 after 66 frames, when the value is snapped and the flag
			// cleared.
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, fieldOfViewPrimaknuteKamere,0.1f);
			if(Mathf.Abs(Camera.main.fieldOfView - fieldOfViewPrimaknuteKamere) < 0.01f)
			{
				Camera.main.fieldOfView = fieldOfViewPrimaknuteKamere;
				primiceKameru = false;
			}		
		}
		
		if(odmiceKameru)
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, fieldOfViewOdmaknuteKamere,0.1f);
			if(Mathf.Abs(Camera.main.fieldOfView - fieldOfViewOdmaknuteKamere) < 0.01f)
			{
				Camera.main.fieldOfView = fieldOfViewOdmaknuteKamere;
				odmiceKameru = false;
			}	
		}
		
		
		
		// Escape only closes the Chartboost overlay, and only when the "Komunikacija" object is
		// found.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if(!notEnoughtEkran.activeInHierarchy)
				{
				}
			}
		}
		
		// Mouse down records the name under the pointer and plays the press animation for any
		// object whose name contains "Duggme".
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);

			if(rez.Contains("Duggme"))
			{
				AnimacijaDugmeta(rez, 0);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// A click counts only when the release is over the same object that was pressed.
			// Dragging off a button cancels it but still plays the release animation below.
			if(rez.Contains("Duggme"))
			{
				string rez2 = RaycastFunct(Input.mousePosition);
				if(rez == rez2)
				{
					if(rez2 == "CloseDuggme")
					{
						kojiZvuk.PustiZvuk(0);
					}
					else if(rez2 == "StrelicaLevoDuggme")
					{
						kojiZvuk.PustiZvuk(62);

						// The preview index is changed before ProveriDeo so the buttons and texts
						// describe the new item.
						PromeniLevo();
						ProveriDeo();
					}
					else if(rez2 == "StrelicaDesnoDuggme")
					{
						kojiZvuk.PustiZvuk(62);

						PromeniDesno();
						ProveriDeo();
					}
					else if(rez2 == "ZakljucanoDuggme")
					{
						kojiZvuk.PustiZvuk(57);

						Debug.Log("zakljucano je kupi ga skuplje");
					}
					else if(rez2 == "PremiumDuggme")
					{
						kojiZvuk.PustiZvuk(62);

						Debug.Log("PremiumDugme");
						// The flag is set before the flow opens, and the special offer replaces
						// the full-game screen when Komunikacija.prikaziSpecial is set.
						buyFullGameIzDressUp = true;
						if(!Komunikacija.prikaziSpecial)
						{
							kontrolaProtoka.UpaliBuyFullGame();
						}
						else
						{
							kontrolaProtoka.UpaliSpecialOffer();
						}
					}
					else if(rez2 == "OtkljucanoDuggme")
					{
						kojiZvuk.PustiZvuk(16);

						Debug.Log("otkljucano je kupi ga");
						OtkljucanoJeKupi();
					}
					else if(rez2 == "UpaljenoDuggme")
					{
						kojiZvuk.PustiZvuk(63);

						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						// Equips the preview. ProveriDeo then sees preview equal to equipped and
						// shows button 0.
						IzaberiDeo();
						ProveriDeo();
						
						KontrolaAnimacija.PromenioOutfit = true;
					}
					else if(rez2 == "CoinsHolderDuggme")
					{
						kojiZvuk.PustiZvuk(0);

						kontrolaProtoka.UpaliShopZaCoins();
					}
				}
				// The badges are recounted after every click on a button-named object, because
				// ProveriDeo may have marked items as seen.
				PodesiNotifikacijeNovihStvari();
			}
			
			AnimacijaDugmeta(rez, 1);
		}
	}
	
	/// <summary>
	/// Copies the preview into the equipped set for the active tab and keeps the exclusivity rule:
	/// equipping an odelo clears the kape, naocare, outfit and brade choices, and equipping any of
	/// those clears the odelo. Oci and skin change only themselves.
	/// </summary>
	public void IzaberiDeo()
	{
		if(TrenutnoSelektovan == 3)//odelo)
		{
			BrIzabranekojeOdelo = BrTrenutnekojeOdelo;
			
			BrIzabranekojeKape = -1;
			BrIzabranekojeNaocare = -1;
			BrIzabranekojeNaocare = -1;
			BrIzabranekojeOutfit = -1;
			BrIzabranekojeBradeBrkovi = -1;
		}
		else if(TrenutnoSelektovan == 1)//oci)
		{
			BrIzabranekojeOko = BrTrenutnekojeOko;
		}
		else if(TrenutnoSelektovan == 4)//skin)
		{
			BrIzabranekojiSkin = BrTrenutnekojiSkin;
		}
		else if(TrenutnoSelektovan == 0)//Kape)
		{
			BrIzabranekojeOdelo = -1;
			BrIzabranekojeKape = BrTrenutnekojeKape;
		}
		else if(TrenutnoSelektovan == 2)//naocare)
		{
			BrIzabranekojeOdelo = -1;
			BrIzabranekojeNaocare = BrTrenutnekojeNaocare;
		}
		else if(TrenutnoSelektovan == 5)//outfit)
		{
			BrIzabranekojeOdelo = -1;
			BrIzabranekojeOutfit = BrTrenutnekojeOutfit;
		}
		else if(TrenutnoSelektovan == 6)//brade brkovi)
		{
			BrIzabranekojeOdelo = -1;
			BrIzabranekojeBradeBrkovi = BrTrenutnekojeBradeBrkovi;
		}
	}
	
	/// <summary>
	/// When the coin check for the previewed item's price passes, equips the item, refreshes the
	/// buttons and records ownership under the category's Nove/Novi key. When it fails, opens the
	/// not-enough-coins dialog.
	/// </summary>
	private void OtkljucanoJeKupi()
	{
		if(TrenutnoSelektovan == 0)//Kape)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneKape[BrTrenutnekojeKape]))
			{
				IzaberiDeo();
				ProveriDeo();
				// The ownership key is written after ProveriDeo, which is harmless because the
				// item is now equipped and takes the first branch. The key matters when the player
				// browses back to it later.
				PlayerPrefs.SetString("KapeNove" + BrTrenutnekojeKape.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 1)//oci)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneOci[BrTrenutnekojeOko]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("OciNove" + BrTrenutnekojeOko.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 2)//naocare)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneNaocare[BrTrenutnekojeNaocare]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("NaocareNove" + BrTrenutnekojeNaocare.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 3)//odelo)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneOdela[BrTrenutnekojeOdelo]))
			{
				IzaberiDeo();
				ProveriDeo();
				Debug.Log("Upis za odela 5");
				PlayerPrefs.SetString("OdelaNovi" + BrTrenutnekojeOdelo.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 4)//skin)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneSkinova[BrTrenutnekojiSkin]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("SkinNovi" + BrTrenutnekojiSkin.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 5)//outfit
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneOutfita[BrTrenutnekojeOutfit]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("OutfitiNove" + BrTrenutnekojeOutfit.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 6)//Brade i brkovi
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneBradeBrkovi[BrTrenutnekojeBradeBrkovi]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("BradeBrkoviNove" + BrTrenutnekojeBradeBrkovi.ToString(), "aaa");
			
				KontrolaAnimacija.PromenioOutfit = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
	}
	
	/// <summary>
	/// Only logs and opens the dialog; the preview and equipped state are left unchanged.
	/// </summary>
	private void PrikaziNemaPare()
	{
		Debug.Log("nema novcice");
		kontrolaProtoka.UpaliNotEnoughCoinsDijalog();		
	}
	
	/// <summary>
	/// For the active tab, jumps to the first unseen unlocked item if there is one, otherwise steps
	/// one item left. The caller runs ProveriDeo afterwards.
	/// </summary>
	public void PromeniLevo()
	{
		if(TrenutnoSelektovan == 0)//Kape)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniKapeLevo(1);
			}
			else
			{
				PromeniKapeLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 1)//oci)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOciLevo(1);
			}
			else
			{
				PromeniOciLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 2)//naocare)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniNaocareLevo(1);
			}
			else
			{
				PromeniNaocareLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 3)//odelo)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOdelaLevo(1);
			}
			else
			{
				PromeniOdelaLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 4)//skin)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniSkinLevo(1);
			}
			else
			{
				PromeniSkinLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 5)//Outfit)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOutfitLevo(1);
			}
			else
			{
				PromeniOutfitLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 6)//Brade Brkovi)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniBradeBrkoviLevo(1);
			}
			else
			{
				PromeniBradeBrkoviLevo(2);
			}
		}
	}
	
	/// <summary>
	/// Same as PromeniLevo but steps right. While unseen items exist, both arrows jump to the same
	/// item.
	/// </summary>
	public void PromeniDesno()
	{
		if(TrenutnoSelektovan == 0)//Kape)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniKapeDesno(1);
			}
			else
			{
				PromeniKapeDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 1)//oci)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOciDesno(1);
			}
			else
			{
				PromeniOciDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 2)//naocare)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniNaocareDesno(1);
			}
			else
			{
				PromeniNaocareDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 3)//odelo)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOdelaDesno(1);
			}
			else
			{
				PromeniOdelaDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 4)//skin)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniSkinDesno(1);
			}
			else
			{
				PromeniSkinDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 5)//Outfit)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOutfitDesno(1);
			}
			else
			{
				PromeniOutfitDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 6)//Brade i brkovi)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniBradeBrkoviDesno(1);
			}
			else
			{
				PromeniBradeBrkoviDesno(2);
			}
		}
	}
	
	/// <summary>
	/// Argument 1 jumps to noviBroj. Any other value steps left, where 0 goes to -1 (empty) and -1
	/// wraps to the last object. With 19 objects, the sequence is 0, -1, 18.
	/// </summary>
	void PromeniKapeLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeKape = noviBroj;
		}
		else
		{
			BrTrenutnekojeKape = BrTrenutnekojeKape - 1;
			if(BrTrenutnekojeKape < -1)
			{
				BrTrenutnekojeKape = kapeObjekti.Length - 1;
			}
		}
		PostaviKapu(BrTrenutnekojeKape);
	}
	
	/// <summary>
	/// Steps right with the empty slot between the ends. With 19 objects, 18 goes to -1 and -1 goes
	/// to 0.
	/// </summary>
	void PromeniKapeDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeKape = noviBroj;
		}
		else
		{
			BrTrenutnekojeKape = BrTrenutnekojeKape + 1;
			if(BrTrenutnekojeKape == kapeObjekti.Length)
			{
				BrTrenutnekojeKape = -1;
			}
		}
		
		PostaviKapu(BrTrenutnekojeKape);
	}
	
	/// <summary>
	/// Same wrapping as PromeniKapeLevo, using the length of bradeBrkoviObjekti.
	/// </summary>
	void PromeniBradeBrkoviLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeBradeBrkovi = noviBroj;
		}
		else
		{
			BrTrenutnekojeBradeBrkovi = BrTrenutnekojeBradeBrkovi - 1;
			if(BrTrenutnekojeBradeBrkovi < -1)
			{
				BrTrenutnekojeBradeBrkovi = bradeBrkoviObjekti.Length - 1;
			}
		}
		PostaviBradeBrkovi(BrTrenutnekojeBradeBrkovi);
	}
	
	void PromeniBradeBrkoviDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeBradeBrkovi = noviBroj;
		}
		else
		{
			BrTrenutnekojeBradeBrkovi = BrTrenutnekojeBradeBrkovi + 1;
			if(BrTrenutnekojeBradeBrkovi == bradeBrkoviObjekti.Length)
			{
				BrTrenutnekojeBradeBrkovi = -1;
			}
		}
		PostaviBradeBrkovi(BrTrenutnekojeBradeBrkovi);
	}

	
	/// <summary>
	/// Oci has no empty slot: stepping left from 0 wraps straight to 16, because OciLeveli has 17
	/// entries.
	/// </summary>
	void PromeniOciLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeOko = noviBroj;
		}
		else
		{
			BrTrenutnekojeOko = BrTrenutnekojeOko - 1;
			if(BrTrenutnekojeOko == -1)
			{
				BrTrenutnekojeOko = OciLeveli.Length - 1;
			}
		}
		
		PostaviOci(BrTrenutnekojeOko);
	}
	
	/// <summary>
	/// Stepping right from 16 wraps back to 0.
	/// </summary>
	void PromeniOciDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeOko = noviBroj;
		}
		else
		{
			BrTrenutnekojeOko = BrTrenutnekojeOko + 1;
			if(BrTrenutnekojeOko == OciLeveli.Length)
			{
				BrTrenutnekojeOko = 0;
			}
		}
		
		PostaviOci(BrTrenutnekojeOko);
	}
	
	/// <summary>
	/// Same as the kape wrapping, using the length of naocareObjekti, so -1 sits between the last
	/// item and the first.
	/// </summary>
	void PromeniNaocareLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeNaocare = noviBroj;
		}
		else
		{
			BrTrenutnekojeNaocare = BrTrenutnekojeNaocare - 1;
			if(BrTrenutnekojeNaocare < -1)
			{
				BrTrenutnekojeNaocare = naocareObjekti.Length - 1;
			}
		}
		
		PostaviNaocare(BrTrenutnekojeNaocare);
	}
	
	void PromeniNaocareDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeNaocare = noviBroj;
		}
		else
		{
			BrTrenutnekojeNaocare = BrTrenutnekojeNaocare + 1;
			if(BrTrenutnekojeNaocare == naocareObjekti.Length)
			{
				BrTrenutnekojeNaocare = -1;
			}
		}
		
		PostaviNaocare(BrTrenutnekojeNaocare);
	}
	
	/// <summary>
	/// Like oci, odela never reach -1 by stepping. From 0, the left step wraps to 15 because
	/// OdelaLeveli has 16 entries.
	/// </summary>
	void PromeniOdelaLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeOdelo = noviBroj;
		}
		else
		{
			BrTrenutnekojeOdelo = BrTrenutnekojeOdelo - 1;
			if(BrTrenutnekojeOdelo == -1)
			{
				BrTrenutnekojeOdelo = OdelaLeveli.Length - 1;
			}
		}
		
		PostaviOdelo(BrTrenutnekojeOdelo);
	}
	
	void PromeniOdelaDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeOdelo = noviBroj;
		}
		else
		{
			BrTrenutnekojeOdelo = BrTrenutnekojeOdelo + 1;
			if(BrTrenutnekojeOdelo == OdelaLeveli.Length)
			{
				BrTrenutnekojeOdelo = 0;
			}
		}
		
		PostaviOdelo(BrTrenutnekojeOdelo);
	}
	
	/// <summary>
	/// Skin wraps between 0 and 6, with no empty slot.
	/// </summary>
	void PromeniSkinLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojiSkin = noviBroj;
		}
		else
		{
			BrTrenutnekojiSkin = BrTrenutnekojiSkin - 1;
			if(BrTrenutnekojiSkin == -1)
			{
				BrTrenutnekojiSkin = SkinLeveli.Length - 1;
			}
		}
		
		PostaviSkin(BrTrenutnekojiSkin);
	}
	
	void PromeniSkinDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojiSkin = noviBroj;
		}
		else
		{
			BrTrenutnekojiSkin = BrTrenutnekojiSkin + 1;
			if(BrTrenutnekojiSkin == SkinLeveli.Length)
			{
				BrTrenutnekojiSkin = 0;
			}
		}
		
		PostaviSkin(BrTrenutnekojiSkin);
	}
	
	/// <summary>
	/// The outfit range includes -1, and wrapping uses OutfitiLeveli's 22 entries: 0 goes to -1,
	/// then to 21.
	/// </summary>
	void PromeniOutfitLevo(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeOutfit = noviBroj;
		}
		else
		{
			BrTrenutnekojeOutfit = BrTrenutnekojeOutfit - 1;
			if(BrTrenutnekojeOutfit < -1)
			{
				BrTrenutnekojeOutfit = OutfitiLeveli.Length - 1;
			}
		}
		
		
		
		PostaviOutfit(BrTrenutnekojeOutfit);
	}
	
	void PromeniOutfitDesno(int arg)
	{
		if(arg == 1)
		{
			BrTrenutnekojeOutfit = noviBroj;
		}
		else
		{
			BrTrenutnekojeOutfit = BrTrenutnekojeOutfit + 1;
			if(BrTrenutnekojeOutfit == OutfitiLeveli.Length)
			{
				BrTrenutnekojeOutfit = -1;
			}
		}
		
		PostaviOutfit(BrTrenutnekojeOutfit);
	}
	
	/// <summary>
	/// Equips the previewed item and refreshes the buttons. Unlike the equip button, it plays no
	/// sound and does not set KontrolaAnimacija.PromenioOutfit.
	/// </summary>
	public void PodesiPosleSkupljeKupovine()
	{
		IzaberiDeo();
		ProveriDeo();
	}
	
	/// <summary>
	/// Shows only DugmiciSelect[koji] and resets every button to unit scale. An index outside the
	/// array hides them all.
	/// </summary>
	public void PromeniDugme(int koji)
	{
		for(int i = 0; i < DugmiciSelect.Length; i++)
		{
			DugmiciSelect[i].transform.localScale = new Vector3(1f, 1f, 1f);
			if(i == koji)
			{
				DugmiciSelect[i].SetActive(true);
			}
			else
			{
				DugmiciSelect[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Rate limiter for the styling animation: only the first dress change after re-arming
	/// schedules it. Changes made while it is pending or playing just swap the parts silently.
	/// </summary>
	void PustiAnimaciju()
	{
		if(animMenjaStajling)
		{
			animMenjaStajling = false;
			Invoke("PustiAnimMenjaStajling", 0.001f);
		}
	}
		
	/// <summary>
	/// Plays the styling animation, queues its sound, and re-arms the limiter after 15.266666
	/// seconds via SacekajZaPonovo.
	/// </summary>
	private void PustiAnimMenjaStajling()
	{
		animacije.MenjaStajling();
		// The coroutine starts only while the object is active, because Unity cannot start a
		// coroutine on an inactive GameObject.
		if(gameObject.activeInHierarchy)
		{
			StartCoroutine("ZvukZaStajling");
		}
		Invoke("SacekajZaPonovo", 15.266666f);
	}
	
	/// <summary>
	/// Returns the model to the middle animation and lets the next dress change trigger styling
	/// again.
	/// </summary>
	void SacekajZaPonovo()
	{
		animacije.PustiMiddleAnim();
		animMenjaStajling = true;
	}
	
	/// <summary>
	/// Delays the styling sound by 0.8 s after the animation starts. OnDisable stops it by name.
	/// </summary>
	IEnumerator ZvukZaStajling()
	{
		yield return new WaitForSeconds(0.8f);
		kojiZvuk.PustiZvuk(64);
	}
	
	/// <summary>
	/// Casts a ray from the HUD camera through the screen point, up to 30 units, and returns the
	/// name of the transform it hits. It returns an empty string when nothing is hit or while
	/// Komunikacija.Chartboost is set, so the overlay blocks all button input.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{     
		RaycastHit h;
		Ray r = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast(r, out h, 30))
		{
			if(!Komunikacija.Chartboost)
			{
				return h.transform.name;
			}
			return string.Empty;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// With on set to 0, remembers the pressed name in pom and sets the pressed bool. With any
	/// other value, clears the pressed bool on that same remembered object. For the category and
	/// coin-holder buttons, the blink bool is also cleared.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(pom == "NaocareDuggme" || pom == "KapeDuggme" || pom == "SkinDuggme" || pom == "OdelaDuggme" || pom == "OciDuggme"
			   || pom ==  "OutfitDuggme" || pom == "BradeBrkoviDuggme" || pom == "CoinsHolderDuggme")
			{
				if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				{
			      	GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
				}
			}
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
		      	GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
		      	GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
			
			if(pom == "NaocareDuggme" || pom == "KapeDuggme" || pom == "SkinDuggme" || pom == "OdelaDuggme" || pom == "OciDuggme"
			   || pom ==  "OutfitDuggme" || pom == "BradeBrkoviDuggme" || pom == "CoinsHolderDuggme")
			{
				if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				{
			      	GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
				}
			}
		}
	}
	
	/// <summary>
	/// Applies colour indeksBoje to the previewed part of the active tab (4 skin, 0 kape, 5 outfit)
	/// and saves it under that item's key, which the Postavi methods read back. Other tabs are
	/// ignored. The picker is shown only for colourable items, so the index used here is
	/// non-negative.
	/// </summary>
	public void ObojiElement(int indeksBoje)
	{
		if(TrenutnoSelektovan == 4)//skin
		{
			skinMaterijal.SetColor("_NewColor",bojeZaBojenjeSkinaModela[indeksBoje]);
			string bojaPath =  "BojaSkinaModela" + (BrTrenutnekojiSkin).ToString();
			PlayerPrefs.SetInt(bojaPath, indeksBoje);
		}
		else if(TrenutnoSelektovan == 0)//kape
		{
			kapeObjekti[BrTrenutnekojeKape].transform.GetComponent<Renderer>().material.SetColor("_NewColor", bojeZaBojenjeKapa[indeksBoje]);
			string bojaPath =  "BojaKapeModela" + (BrTrenutnekojeKape).ToString();
			PlayerPrefs.SetInt(bojaPath, indeksBoje);
		}
		else if(TrenutnoSelektovan == 5)//outfit
		{
			// The buckets must match PostaviOutfit (0..11, 12..14, 15..20, 21), or the tint would
			// land on a mesh that is not showing.
			int costumeIndexForOutfit = 0;
			if(BrTrenutnekojeOutfit <= 11)
			{
				costumeIndexForOutfit=0;
			}
			else if(BrTrenutnekojeOutfit <= 14)
			{
				costumeIndexForOutfit=1;
			}
			else if(BrTrenutnekojeOutfit <= 20)
			{
				costumeIndexForOutfit=2;
			}
			else if(BrTrenutnekojeOutfit <= 21)
			{
				costumeIndexForOutfit=3;
			}
			
			Outfiti[costumeIndexForOutfit].GetComponent<SkinnedMeshRenderer>().material.SetColor("_NewColor",bojeZaBojenjeOutfita[indeksBoje]);
			string bojaPath =  "BojaOutfitaModela" + (BrTrenutnekojeOutfit).ToString();
			PlayerPrefs.SetInt(bojaPath, indeksBoje);
		}
	}
	
	/// <summary>
	/// Passes the active tab's palette and the item's stored colour index (default 0) to the
	/// slider, then shows the picker.
	/// </summary>
	void UpaliSliderZaBoje()
	{
		if(TrenutnoSelektovan == 4)//skin
		{
			string bojaPath =  "BojaSkinaModela" + (BrTrenutnekojiSkin).ToString();
			int indeksBoje = PlayerPrefs.GetInt(bojaPath, 0);
			MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(bojeZaBojenjeSkinaModela, indeksBoje);
		}
		else if(TrenutnoSelektovan == 0)//kape
		{
			string bojaPath =  "BojaKapeModela" + (BrTrenutnekojeKape).ToString();
			int indeksBoje = PlayerPrefs.GetInt(bojaPath, 0);
			MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(bojeZaBojenjeKapa, indeksBoje);
		}
		else if(TrenutnoSelektovan == 5)//outfit
		{
			string bojaPath =  "BojaOutfitaModela" + (BrTrenutnekojeOutfit).ToString();
			int indeksBoje = PlayerPrefs.GetInt(bojaPath, 0);
			MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(bojeZaBojenjeOutfita, indeksBoje);
		}
		
		MenjanjeBoja.SetActive(true);
	}
	
	void UgasiSliderZaBoje()
	{
		MenjanjeBoja.SetActive(false);
	}
	//0 - kape, 4 - skin, 5- outfit
	public static bool DaLiSeBojiElement(int indeksKategorije, int indeksElementa)
	{
		// Negative indices (empty slots) are never colourable. For example, (0, 1) gives true
		// because nizZaBojenjeKapa[1] is 1, and (5, 13) gives false. Categories other than 0, 4
		// and 5 always give false. The index must be within the flag array, which has 19, 7 or 22
		// entries.
		bool rez = false;
		
		if(indeksElementa < 0)
		{
			return rez;
		}
		
		if(indeksKategorije == 4)//skin
		{
			if(nizZaBojenjeSkinaModela[indeksElementa] > 0)
			{
				rez = true;
			}
		}
		else if(indeksKategorije == 0)//kape
		{
			if(nizZaBojenjeKapa[indeksElementa] > 0)
			{
				rez = true;
			}
		}
		else if(indeksKategorije == 5)//outfiti
		{
			if(nizZaBojenjeOutfita[indeksElementa] > 0)
			{
				rez = true;
			}
		}
		
		return rez;
	}
	
	/// <summary>
	/// Shows the colour picker only when the previewed item of tab 0, 4 or 5 is colourable, and
	/// hides it on every other tab.
	/// </summary>
	private void ProveriDaLiDaPaliSliderBoja()
	{
		bool tmp = false;
		
		if(TrenutnoSelektovan == 4)//skin
		{
			if(DaLiSeBojiElement(4, BrTrenutnekojiSkin))
			{
				tmp = true;
			}
		}
		else if(TrenutnoSelektovan == 0)//kape
		{
			if(DaLiSeBojiElement(0, BrTrenutnekojeKape))
			{
				tmp = true;
			}
		}
		else if(TrenutnoSelektovan == 5)//outfit
		{
			if(DaLiSeBojiElement(5, BrTrenutnekojeOutfit))
			{
				tmp = true;
			}
		}
		
		if(tmp)
		{
			UpaliSliderZaBoje();
		}
		else
		{
			UgasiSliderZaBoje();
		}
	}
	
	/// <summary>
	/// 0 - kape, 1 - Oci, 2 - Naocare, 3 - Odelo, 4 - Skin, 5 - Outfit, 6 - Brade I Brkovi
	/// </summary>
	public void KliknutoKategorijaDugme(int indeksDugmete)
	{
		
		// A category button acts as a right arrow when its tab is already active. Otherwise it
		// switches tabs and jumps to that tab's first unseen item, if any, without stepping.
		Debug.Log("Kliknuto dugme iz dressup sobe sa indeksom kategorije " + indeksDugmete);
		if(indeksDugmete == 0)//kape
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 0)//Kape)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniKapeDesno(1);
				}
				else
				{
					PromeniKapeDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				// Selektuj resets the preview to the equipped item and already runs ProveriDeo.
				// The second ProveriDeo below is needed only when the jump changed the preview.
				Selektuj(0);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniKapeDesno(1);
				}
				
				ProveriDeo();
			}
		}
		else if(indeksDugmete == 1)//oci
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 1)//oci)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniOciDesno(1);
				}
				else
				{
					PromeniOciDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				Selektuj(1);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniOciDesno(1);
				}
				
				ProveriDeo();
			}
		}
		else if(indeksDugmete == 2)//naocare
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 2)//naocare)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniNaocareDesno(1);
				}
				else
				{
					PromeniNaocareDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				Selektuj(2);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniNaocareDesno(1);
				}
				
				ProveriDeo();
			}
		}
		else if(indeksDugmete == 3)//odelo
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 3)//odelo)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniOdelaDesno(1);
				}
				else
				{
					PromeniOdelaDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				Selektuj(3);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniOdelaDesno(1);
				}
				
				ProveriDeo();
			}
		}
		else if(indeksDugmete == 4)//skin
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 4)//skin)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniSkinDesno(1);
				}
				else
				{
					PromeniSkinDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				Selektuj(4);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniSkinDesno(1);
				}
				
				ProveriDeo();
			}
		}
		else if(indeksDugmete == 5)//outfit
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 5)//Outfit)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniOutfitDesno(1);
				}
				else
				{
					PromeniOutfitDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				Selektuj(5);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniOutfitDesno(1);
				}
				
				ProveriDeo();
			}
		}
		else if(indeksDugmete == 6)//Brade i brkovi
		{
			kojiZvuk.PustiZvuk(62);
			
			if(TrenutnoSelektovan == 6)//Brade Brkovi)
			{
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniBradeBrkoviDesno(1);
				}
				else
				{
					PromeniBradeBrkoviDesno(2);
				}
				
				ProveriDeo();
			}
			else
			{
				Selektuj(6);
				
				if(IspitajSledeciElement(TrenutnoSelektovan))
				{
					PromeniBradeBrkoviDesno(1);
				}
				
				ProveriDeo();
			}
		}
	}//KliknutoKategorijaDugme
}
