/*
 * Runs a dress-up character whose wearable elements are grouped into categories in catArray. It
 * shows a chosen element by switching GameObjects on and off or by loading textures from
 * Resources, and it keeps per-element flags: current (previewed), active (committed), seen, new
 * and bought. OnEnable picks the resource folders, reloads the seen and bought arrays from
 * PlayerPrefs and then reapplies the saved choices through GetActiveData. GetActiveData uses
 * SetElement, which calls ViewElement and then SetActiveProp. The UI browses with the
 * ViewNext/ViewPrev methods, asks the IsCurrent methods about lock state, commits with
 * SetActiveDataForCategory and persists with SetOnEnd. A costume mode, held in costumeSelected and
 * in the "costumeSelected" PlayerPrefs key, makes category 5 parts replace the objects of
 * categories 0, 3 and 4, and the index 1000 means "no element".
 */
using UnityEngine;
using System.Collections.Generic;
using Malee;

public class DressCharacter : MonoBehaviour {

	/// <summary>
	/// For a Furs pick, ViewElementMaterialObject swaps mainTexture on the baby, adult and head fur
	/// materials, loading the same element index from three sibling folders.
	/// </summary>
	public Material babyFurMat;

	public Material adultFurMat;

	public Material headFurMat;

	/// <summary>
	/// Gets the eye texture whose file name ends in the element index, not in materialID.
	/// </summary>
	public Material eyesMat;	

	/// <summary>
	/// The element index is appended directly, so index 3 loads "DressUp/Eyes/Eye3".
	/// </summary>
	private string pathToResourcesEyes = "DressUp/Eyes/Eye";

	/// <summary>
	/// Combined as folder + extension + index, so fur index 2 loads "DressUp/Furs/Adult/adultFur2",
	/// "DressUp/Furs/Baby/babyFur2" and "DressUp/Furs/Head/headFur2".
	/// </summary>
	private string pathToResourcesFurs = "DressUp/Furs/";
	private string extensionAdultFurs = "Adult/adultFur";
	private string extensionBabyFurs = "Baby/babyFur";
	private string extensionHeadFurs = "Head/headFur";


	/// <summary>
	/// Written only by ViewElement when it finds the requested element, and read by every IsCurrent
	/// and getCurrent method to find the previewed element.
	/// </summary>
	private int currentCategoryIndex;

	/// <summary>
	/// OnEnable may overwrite this and pathToResourcesCostumes with the Baby folders, and they are
	/// never switched back for the life of the component.
	/// </summary>
	private string pathToResourcesOutfits = "DressUp/Outfits/";
	private string pathToResourcesOutfitsMasks = "DressUp/OutfitsMasks/";
	private string pathToResourcesOutfitsBaby = "DressUp/OutfitsBaby/";

	/// <summary>
	/// Styled costume textures are loaded from here by materialID.
	/// </summary>
	private string pathToResourcesCostumes = "DressUp/CostumesDressTextures/";
	private string pathToResourcesCostumesBaby = "DressUp/CostumesDressTexturesBaby/";


	/// <summary>
	/// Costume mode in memory; several checks also OR it with the saved "costumeSelected" key,
	/// because the two can differ right after OnEnable.
	/// </summary>
	private bool costumeSelected = false;

	/// <summary>
	/// Categories are addressed by fixed positions elsewhere: 0, 3 and 4 hold Object1 items, and 5
	/// holds costume parts.
	/// </summary>
	[Space(10)]

	public Category[] catArray;

	public ColoringPalette[] palette;

	/// <summary>
	/// Shown only while the unseen-and-unlocked count summed in SetNewElementsBadgeMainInterface is
	/// above zero.
	/// </summary>
	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	/// <summary>
	/// GetActiveData refreshes the badge only when this is true.
	/// </summary>
	public bool showNumber = true;

	/// <summary>
	/// Forces the Baby outfit and costume folders even outside the scene indices checked in
	/// OnEnable.
	/// </summary>
	public bool maliModel;

	/// <summary>
	/// nameOfItemText and dressLocalization resolve element names through localizationIndex.
	/// </summary>
	[Space(10)]
	public TextMesh nameOfItemText;
	public DressUpLocalization dressLocalization;
	/// <summary>
	/// Optional; every call is null-checked.
	/// </summary>
	public Slajder_i_Kliker slajder;

	/// <summary>
	/// Whole groups switched together by ActivateCostumes and DeactivateCostumes, and by the
	/// AllButCostumes pair below.
	/// </summary>
	public GameObject[] costumesParent;
	public GameObject[] allButCostumesParent;


	#region Set elements on start
	public void SetElementNames()
	{
	}

	/*prikazuje imena elemenata*/
	private void SetNameOfElement(int indexInXML, float textSize)
	{

		nameOfItemText.text = dressLocalization.VratiMiTekstBezEntera (indexInXML);
		nameOfItemText.characterSize = dressLocalization.VratiVelicinu (indexInXML) * textSize;
	}
	/* end */

	#endregion set elements on start


	#region TUTORIAL  main interface indicators
	/* indikator u tutorialu */
	public void SetNewElementsBadgeMainInterface()
	{
		// Holds one count per category, at the same index as catArray.
		List<int> novi=GetCategoryIndecesAndElementsNumberForUnseenElements ();



		// The total becomes the badge text and decides whether the badge is visible.
		int brojac=0;
		for (int i = 0; i < novi.Count; i++) 
		{
			brojac += novi [i];
		}


		if (brojac == 0)
		{
			MainDressUpBadge.SetActive (false);
		}
		else
		{
			MainDressUpBadge.SetActive (true);
		}

		newElementsCountBadge.text = brojac.ToString ();

		// Stays true when any of the first four categories has unseen items, or when no category
		// after them does; it becomes false only when the first four have none and a later one has
		// some. This reads novi[3] unconditionally, so it assumes at least four categories.
		bool dalije4=true;
		if (novi [0] > 0 || novi [1] > 0 || novi [2] > 0 || novi [3] > 0) 
		{
			dalije4 = true;
		} 
		else 
		{
			for (int i = 4; i < novi.Count; i++) 
			{
				if (novi [i] > 0) 
				{
					dalije4 = false;
				}
			}
		}





		if (dalije4) 
		{
			if (slajder != null) 
			{
				slajder.Zadnja_pozicija (1.5f);
			}
		} 
		else 
		{
			if (slajder != null) 
			{
				// The offset depends on the category count; with six categories it is 1.5 - (6 -
				// 4) = -0.5.
				slajder.Zadnja_pozicija (1.5f - (novi.Count-4));
			}
		}
	}
	/* end */
	#endregion


	#region lockers
	/*Dodavanje elemenata koji se otkljucavaju u zavisnosti da li je definisan novi nivo */
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		// Pre-filled with zeros so the index assignment below lines up with the category index.
		List<int> listOfIndexes = new List<int>();


		for (int i = 0; i < catArray.Length; i++) 
		{
			listOfIndexes.Add (0);
		}


		for (int i = 0; i < catArray.Length; i++) 
		{
			int brojac=0;

			for (int j = 0; j < catArray [i].elements.Length; j++) 
			{

				// An element counts when it is unseen, its unlock level has been reached and that
				// level is above 1, so elements unlocking at level 0 or 1 never count. For
				// example, unlockAtLvl 3 at level 5 while unseen counts, but unlockAtLvl 1 never
				// does.
				if(catArray[i].elements[j].seen==false && LevelKontroler.level >= catArray[i].elements[j].unlockAtLvl &&catArray[i].elements[j].unlockAtLvl>1)
				{
					brojac += 1;
				}



			}
			listOfIndexes [i] = brojac;
		}

		return listOfIndexes;
	}
	/* end */
	#endregion lockers



	#region Get elements

	/* uzimaju se novi elementi */
	public List<int> getNewElements(int categoryIndex)
	{
		// Returns element positions flagged boolNew; ViewElement clears that flag when an element
		// is shown.
		List<int> listOfIndexes = new List<int>();
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].boolNew) {
				listOfIndexes.Add (i);
			}
		}
		return listOfIndexes;
	}
	/* end */
	/*uzimaju se elementi koji nisu odgledani */
	public List<int> getUnseenElements(int categoryIndex)
	{
		// Uses the same rule as the badge counter, but returns positions instead of a count.
		List<int> listOfIndexes = new List<int>();
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].seen == false &&  LevelKontroler.level >= catArray [categoryIndex].elements [i].unlockAtLvl &&catArray [categoryIndex].elements [i].unlockAtLvl>1) {
				listOfIndexes.Add (i);
			}
		}
		return listOfIndexes;
	}
	/* end */

	/* dobija se cena trazenog elementa */
	public int getElementPrice(int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].price;
	}
    /* end */
    /*vraca se da je element otkljucan */
    public void UnlockElement(int categoryIndex, int elementIndex)
	{
		// Sets only the unlocked flag; IsCurrentElementLocked decides from unlockAtLvl, premium
		// and price instead.
		catArray [categoryIndex].elements [elementIndex].unlocked = true;
	}
    /* end */
    /* stavlja se nov active prop u prosledjenu kategoriju */
    public void SetElement(int categoryIndex, int elementIndex)
	{
		// The view runs before the active flag moves. For a fur or eye pick, ViewElement first
		// re-shows all previously active elements through ResetElements and then applies the new
		// texture, so the new choice is drawn last and wins.
		ViewElement (categoryIndex, elementIndex);
		SetActiveProp (categoryIndex,elementIndex);
	}
	/* end */
	/*prop koji pamti da li je odredjeni element u odredjenoj kategoriji aktivan */
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		// Clears every active flag so at most one element per category is active; passing 1000
		// leaves the category with none.
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			catArray [categoryIndex].elements [i].active = false;
		}
		if (elementIndex != 1000) 
		{
			catArray [categoryIndex].elements [elementIndex].active = true;
		}
	}
	/* end */
	// reset all elements
	/* reset svih elemenata */
	public void ResetElements()
	{
		// Re-applies every active element through ViewResetedElements, which neither calls back
		// into ResetElements nor touches current, seen or currentCategoryIndex.
		for (int i = 0; i < catArray.Length; i++) 
		{
			for (int j = 0; j < catArray [i].elements.Length; j++) 
			{
				if (catArray[i].elements[j].active) 
				{
					ViewResetedElements (i, j);
				}
			}
		}
	}
	/* end */

	#endregion Get elements

	#region view elements

	/* prikaz trazenog elementa */
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		// The costume category is never left empty: 1000 becomes element 0, matching the 0
		// fallback in getCurrentElementIndex and getActiveElementIndex.
		if (elementIndex == 1000 && categoryIndex == 5) 
		{
			elementIndex = 0;
		}
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (i == elementIndex) 
			{
				// The category type, not its position, picks how the element is drawn: Hats,
				// Glasses and Clothes switch an Object1.
				if (catArray [categoryIndex].categoryType == Category.Type.Hats || catArray [categoryIndex].categoryType == Category.Type.Glasses || catArray [categoryIndex].categoryType == Category.Type.Clothes) {
					ViewElementSimpleObject (categoryIndex, i);
				} else if (catArray [categoryIndex].categoryType == Category.Type.EyeColor || catArray [categoryIndex].categoryType == Category.Type.Furs) {
					// Eye and fur textures are shared materials, so all committed choices are
					// re-applied first and the previewed texture is applied after them.
					ResetElements ();
					ViewElementMaterialObject (categoryIndex, i);
				}
			else if (catArray [categoryIndex].categoryType == Category.Type.Costumes && costumeSelected)
			{
					ViewElementCostumeObject (categoryIndex, i);
				}


				// Set only on a match, so a 1000 index for a category other than 5 leaves the
				// previous category as current.
				currentCategoryIndex = categoryIndex;

				if (catArray [categoryIndex].elements [i].boolNew) {
					catArray [categoryIndex].elements [i].boolNew = false;
				}
				// Unlike the badge rule, there is no unlockAtLvl > 1 test, so level 0 and 1
				// elements are marked seen too.
				if (catArray [categoryIndex].elements [i].seen == false && LevelKontroler.level >= catArray [categoryIndex].elements [i].unlockAtLvl) {
					catArray [categoryIndex].elements [i].seen = true;
				}
			}
			// Every element, including the matched one, has current cleared here; the chosen one
			// is set again after the loop.
			catArray [categoryIndex].elements [i].current = false;
		} 
		// Skips the 1000 "none" index, which would be out of range.
		if (elementIndex<1000) 
		{
			catArray [categoryIndex].elements [elementIndex].current = true;
		}
		// Textures replaced through Resources.Load stay in memory until this releases them.
		Resources.UnloadUnusedAssets ();
	}
    /* end */
    /*resetuju se svi ostali delovi ostvu, pokazivanje trenutnog elema */
    private void ResetOtherParts()
	{
		// Hides every Object1 in categories 0, 3 and 4 and then turns the committed one of each
		// back on, so a preview in one category does not leave other previews showing.
		for (int i = 0; i < catArray [0].elements.Length; i++) {
			if (catArray [0].elements [i].Object1 != null) {
				catArray [0].elements [i].Object1.SetActive (false);
			}
		}
		for (int i = 0; i < catArray [3].elements.Length; i++) {
			if (catArray [3].elements [i].Object1 != null) {
				catArray [3].elements [i].Object1.SetActive (false);
			}
		}
		for (int i = 0; i < catArray [4].elements.Length; i++) {
			if (catArray [4].elements [i].Object1 != null) {
				catArray [4].elements [i].Object1.SetActive (false);
			}
		}

		// Assumes each of these three categories has an active element with a non-null Object1;
		// with none, getActiveElementIndex returns 1000.
		catArray [0].elements [getActiveElementIndex (0)].Object1.SetActive (true);
		catArray [3].elements [getActiveElementIndex (3)].Object1.SetActive (true);
		catArray [4].elements [getActiveElementIndex (4)].Object1.SetActive (true);

		// A styled outfit gets the texture named by its materialID from the outfits folder.
		if (catArray [4].elements [getActiveElementIndex (4)].hasDiferentStyles)
		{
			catArray [4].elements [getActiveElementIndex (4)].mat.mainTexture = Resources.Load (pathToResourcesOutfits + catArray [4].elements [getActiveElementIndex (4)].materialID.ToString()) as Texture2D;
		}
	}
    /* end */
    /* resetuju se svi delovi i selektuje prikaz trenutnog elementa */
    private void ClickedOnMaterialElementsWithCostume()
	{
		for (int i = 0; i < catArray [0].elements.Length; i++) {
			if (catArray [0].elements [i].Object1 != null) {
				catArray [0].elements [i].Object1.SetActive (false);
			}
		}
		for (int i = 0; i < catArray [3].elements.Length; i++) {
			if (catArray [3].elements [i].Object1 != null) {
				catArray [3].elements [i].Object1.SetActive (false);
			}
		}
		for (int i = 0; i < catArray [4].elements.Length; i++) {
			if (catArray [4].elements [i].Object1 != null) {
				catArray [4].elements [i].Object1.SetActive (false);
			}
		}
		ViewElementCostumeObject (5, getActiveElementIndex (5));
	}
    /* end */

    /* selektovanje elementa koji je obican 3d objekat */
    public void ViewElementSimpleObject(int categoryIndex, int elementIndex)
	{
		// Hides every costume part first, so picking a plain item leaves costume mode visually.
		for (int j = 0; j < catArray[5].elements.Length; j++) 
		{
		    for (int k = 0; k < catArray [5].elements [j].partsOfCostumes.Length; k++) 
			{
				catArray [5].elements [j].partsOfCostumes [k].SetActive (false);
			}
		}

		if (costumeSelected) {
			ResetOtherParts ();
		} else {
			ResetOtherParts ();
		}
			
	
		// After ResetOtherParts has restored the committed items, this category is cleared so that
		// only the previewed element shows.
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {

			if (catArray [categoryIndex].elements [i].Object1 != null) {
				catArray [categoryIndex].elements [i].Object1.SetActive (false);
			}

		}
			
		// The chosen element must have an Object1, because it is used without a null check.
		catArray [categoryIndex].elements [elementIndex].Object1.SetActive (true);
		
		// Only category 4 gets a style texture here.
		if (categoryIndex == 4 && catArray [categoryIndex].elements [elementIndex].hasDiferentStyles)
		{
			catArray [categoryIndex].elements [elementIndex].mat.mainTexture = Resources.Load (pathToResourcesOutfits + catArray [categoryIndex].elements [elementIndex].materialID.ToString()) as Texture2D;
		}
	}
    /* end */
    /* selektovanje elementa koji je zasnovan na materijalu */
    public void ViewElementMaterialObject(int categoryIndex, int elementIndex)
	{
		// In costume mode the committed costume is redrawn first; the eye or fur texture is
		// applied after it.
		if (costumeSelected || PlayerPrefs.GetInt ("costumeSelected",0) == 1) 
		{
			Debug.Log ("################## prikazuje kostime jer je material");
			ViewElementCostumeObjectFromMaterial(5,getActiveElementIndex(5));

		}
			
		if (catArray [categoryIndex].categoryType == Category.Type.EyeColor) {
			eyesMat.mainTexture = Resources.Load (pathToResourcesEyes + elementIndex) as Texture2D;
		}
				
			
		if (catArray [categoryIndex].categoryType == Category.Type.Furs)
		{
			// All three fur materials take the same element index, so each fur needs a matching
			// file in all three folders.
			adultFurMat.mainTexture = Resources.Load (pathToResourcesFurs + extensionAdultFurs + elementIndex) as Texture2D;
			babyFurMat.mainTexture = Resources.Load (pathToResourcesFurs + extensionBabyFurs + elementIndex) as Texture2D;
			headFurMat.mainTexture = Resources.Load (pathToResourcesFurs + extensionHeadFurs + elementIndex) as Texture2D;
		}
			
	}
    /* end */
    /*prikazivanje elementa pod nazivom costume */
    public void ViewElementCostumeObject(int categoryIndex, int elementIndex)
	{
		// Always works on category 5, whatever categoryIndex holds. It hides the objects of
		// categories 0, 3 and 4 and every costume part, then shows only the parts of the chosen
		// costume.
		for (int i = 0; i < catArray [0].elements.Length; i++) 
		{
			if (catArray [0].elements [i].Object1 != null) 
			{
				catArray [0].elements [i].Object1.SetActive (false);
			}
		}

		for (int i = 0; i < catArray [3].elements.Length; i++) 
		{
			if (catArray [3].elements [i].Object1 != null) 
			{
				catArray [3].elements [i].Object1.SetActive (false);
			}
		}

		for (int i = 0; i < catArray [4].elements.Length; i++) 
		{
			if (catArray [4].elements [i].Object1 != null) 
			{
				catArray [4].elements [i].Object1.SetActive (false);
			}
		}

		for (int i = 0; i < catArray [5].elements.Length; i++) 
		{
			for (int j = 0; j < catArray [5].elements [i].partsOfCostumes.Length; j++) 
			{
				catArray [5].elements [i].partsOfCostumes [j].SetActive (false);
			}

		}

		for (int i = 0; i < catArray [5].elements [elementIndex].partsOfCostumes.Length; i++) 
		{
				catArray [5].elements [elementIndex].partsOfCostumes [i].SetActive (true);
		}

		// Styled costumes load the texture named by materialID from the costumes folder, which may
		// be the Baby folder.
		if (catArray [5].elements [elementIndex].hasDiferentStyles)
		{
			catArray [5].elements [elementIndex].mat.mainTexture = Resources.Load (pathToResourcesCostumes + catArray [5].elements [elementIndex].materialID.ToString()) as Texture2D;

		}
	}


	/// <summary>
	/// Same steps as ViewElementCostumeObject. It is reached from ViewElementMaterialObject, so the
	/// costume returns after eye or fur changes.
	/// </summary>
	public void ViewElementCostumeObjectFromMaterial(int categoryIndex, int elementIndex)
	{
		Debug.Log ("#####################");
		for (int i = 0; i < catArray [0].elements.Length; i++) 
		{
			if (catArray [0].elements [i].Object1 != null) 
			{
				catArray [0].elements [i].Object1.SetActive (false);
			}
		}

		for (int i = 0; i < catArray [3].elements.Length; i++) 
		{
			if (catArray [3].elements [i].Object1 != null) 
			{
				catArray [3].elements [i].Object1.SetActive (false);
			}
		}

		for (int i = 0; i < catArray [4].elements.Length; i++) 
		{
			if (catArray [4].elements [i].Object1 != null) 
			{
				catArray [4].elements [i].Object1.SetActive (false);
			}
		}

		for (int i = 0; i < catArray [5].elements.Length; i++) 
		{
			for (int j = 0; j < catArray [5].elements [i].partsOfCostumes.Length; j++) 
			{
				catArray [5].elements [i].partsOfCostumes [j].SetActive (false);
			}

		}

		for (int i = 0; i < catArray [5].elements [elementIndex].partsOfCostumes.Length; i++) 
		{
			catArray [5].elements [elementIndex].partsOfCostumes [i].SetActive (true);
		}

		if (catArray [5].elements [elementIndex].hasDiferentStyles)
		{
			catArray [5].elements [elementIndex].mat.mainTexture = Resources.Load (pathToResourcesCostumes + catArray [5].elements [elementIndex].materialID.ToString()) as Texture2D;

		}
	}
    /* end */

    /*reset elemenata, pokazuje se trazeni element pocetnu */
    public void ViewResetedElements(int categoryIndex, int elementIndex)
	{
		// Draws an element like ViewElement, but changes none of the current, seen or new flags
		// and no currentCategoryIndex. For material categories it skips ResetElements, so calling
		// it from ResetElements does not recurse.
		if (elementIndex == 1000 && categoryIndex == 5) 
		{
			elementIndex = 0;
		}
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (i == elementIndex) 
			{
				if (catArray [categoryIndex].categoryType == Category.Type.Hats || catArray [categoryIndex].categoryType == Category.Type.Glasses || catArray [categoryIndex].categoryType == Category.Type.Clothes) {
					ViewElementSimpleObject (categoryIndex, i);
				} else if (catArray [categoryIndex].categoryType == Category.Type.EyeColor || catArray [categoryIndex].categoryType == Category.Type.Furs) {
					ViewElementMaterialObject (categoryIndex, i);
				} 
				else if (catArray [categoryIndex].categoryType == Category.Type.Costumes && costumeSelected)
				{
					ViewElementCostumeObject (categoryIndex, i);
				}
			}

		}
		// Called twice in a row; each call releases the assets that are unreferenced at that
		// point.
		Resources.UnloadUnusedAssets ();
		Resources.UnloadUnusedAssets ();
	}
    /* end */
    #endregion



    #region getters setters
    /* vraca se trenutni index elementa selektovanog */
    public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}
    /* end */
    #endregion getters setters

    #region LOADING
    /* selektuju se vrednosti koje treba videti */
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
		// For every category except eyes, the color index is stored and also saved under a key
		// such as "colorActiveCharacterC0E4" for category 0, element 4. This runs once per child
		// of Object1, so an object with no children saves nothing.
		if (catArray [categoryIndex].categoryType != Category.Type.EyeColor) 
		{
			for (int i = 0; i < catArray [categoryIndex].elements [elementIndex].Object1.transform.childCount; i++) {
				
				setCurrentColorIndex (categoryIndex, elementIndex, palletteColorIndex);
				PlayerPrefs.SetInt ("colorActiveCharacterC" + categoryIndex.ToString () + "E" + elementIndex.ToString (), palletteColorIndex);
			}
		}
		else 
		{
			// For eye colors, the choice is committed at once through SetActiveDataForCategory.
			setCurrentColorIndex (categoryIndex, elementIndex, palletteColorIndex);
			SetActiveDataForCategory (categoryIndex);
		}

	}

	/* end */
	/*input je kategorija i element, a output je trenutno selektovana boja elementa*/
	public int getCurrentColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].currentColorIndex;		
	}
	/* end */
	/*sluzi za elemente koji mogu da se boje kao i elemente koji mogu da se selektuju iz materijala*/
	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray [categoryIndex].elements [elementIndex].currentColorIndex = colorIndex;
	}
	/* end */
	/*dobija se ukupna duzina palete za koji se inputom dobija iklucivo prosledjeni index */
	public int getColorPaletteLengthForCurrentElement(int elementIndex)
	{		
		return 0;

	}
    /* end */
    /*dobija se ukupna duzina palete za koji se inputom dobija iduci(sledeci) element */
    public int getColorPaletteLengthForNextElement(int categoryIndex)
	{
		return 0;
	}
    /* end */
    /*dobija se ukupna duzina palete za koji se inputom dobija prethodni element */
    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{
		return 0;
	}
	/* end */

	#endregion end loading

	#region GetAndViewElements
	/*povratna loopa kad se dodje do kraja lise elemenata prelazak na pocetak */
	public int getNextElementIndex(int categoryIndex)
	{
		// Wraps forward. With 5 elements and current 4, 5 > 4 gives 0. With no current element the
		// 1000 result gives 1001, which also wraps to 0, except in category 5, where the fallback
		// 0 gives 1.
		int indexOfNextElement = getCurrentElementIndex (categoryIndex) + 1;
		if (indexOfNextElement > (catArray [categoryIndex].elements.Length -1)) 
		{
			indexOfNextElement = 0;
		}
		if (indexOfNextElement < 0) 
		{
			indexOfNextElement = (catArray [categoryIndex].elements.Length -1 );
		}
		return indexOfNextElement;
	}
    /* end */
    /*povratna loopa kad se dodje do pocetka liste elemenata dolazak na kraj */
    public int getPreviousElementIndex(int categoryIndex)
	{
		// Wraps backward. With current 0, -1 becomes the last index. With no current element and 5
		// elements, 999 exceeds the last index and becomes 0.
		int indexOfPreviousElement = getCurrentElementIndex (categoryIndex) - 1;

		if (indexOfPreviousElement < 0) 
		{
			indexOfPreviousElement = (catArray [categoryIndex].elements.Length  -1 );
		}
		if (indexOfPreviousElement > (catArray [categoryIndex].elements.Length  -1 )) 
		{
			indexOfPreviousElement = 0;
		}

		return indexOfPreviousElement;
	}
	/* end */

	/*dobijanje palete boja za element */
	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
	if (catArray [categoryIndex].categoryType == Category.Type.Costumes)
		{
			return null;
		} 
		else 
		{
			return null;
		}


	}

    /* end */
    /* sledeci neotkljucani element */
    public void ViewNextNewElement(int categoryIndex)
	{
		// Only the first element flagged new is shown; later ones wait for further calls.
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) 
		{

			if(catArray [categoryIndex].elements [i].boolNew)
			{
				catArray [categoryIndex].elements [i].boolNew = false;
				ViewElement (categoryIndex, i);
				return;
			}
		
		}
	}
    /* end */
    /* sledeci odgledani element */
    public void ViewNextUnseenElement(int categoryIndex)
	{
		// Uses the same unseen rule as the badge. Viewing the element marks it seen, so repeated
		// calls walk through the unseen elements in order.
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) 
		{

			if(catArray [categoryIndex].elements[i].seen==false && LevelKontroler.level >= catArray [categoryIndex].elements[i].unlockAtLvl && catArray [categoryIndex].elements[i].unlockAtLvl>1)
			{
				ViewElement (categoryIndex, i);
				return;
			}

		}

	}
    /* end */
    /* sledeci element */
    public void ViewNextElement(int categoryIndex)
	{
		ViewElement (categoryIndex, getNextElementIndex (categoryIndex));
	}
    /* end */
    /*prethodni element */
    public void ViewPrevElement(int categoryIndex)
	{
		ViewElement (categoryIndex, getPreviousElementIndex (categoryIndex));
	}
	/* end */
	/* selektovanje elementa/elementa koji je prikazan */
	public int getCurrentElementIndex(int categoryIndex)
	{
		// The first element flagged current wins. If none is, category 5 falls back to 0 and every
		// other category to 1000, the "none" value that ViewElement and SetActiveProp also accept.
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].current) {
				return i;
			}
		}
		
		if (categoryIndex == 5) {
			return 0;
		}
		return 1000;

	}

    /* end */
    /* selektovanje aktivnosti elementa */
    public int getActiveElementIndex(int categoryIndex)
	{
		// Same search over the active flag, with the same 0 and 1000 fallbacks.
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].active) {
				return i;
			}
		}


		if (categoryIndex == 5) 
		{
			return 0;
		}
		
		return 1000;
	}
    /* end */
    #endregion

    #region enableDisable
	public void DeactivateCostumes()
	{
		// These four methods switch whole parent groups; they do not touch any element flags.
		for (int i = 0; i < costumesParent.Length; i++) 
		{
			costumesParent [i].SetActive (false);
		}
	}

	public void ActivateCostumes()
	{
		for (int i = 0; i < costumesParent.Length; i++) 
		{
			costumesParent [i].SetActive (true);
		}
	}

	public void DeactivateAllButCostumes()
	{
		for (int i = 0; i < allButCostumesParent.Length; i++) 
		{
			allButCostumesParent [i].SetActive (false);
		}
	}

	public void ActivateAllButCostumes()
	{
		for (int i = 0; i < allButCostumesParent.Length; i++) 
		{
			allButCostumesParent [i].SetActive (true);
		}
	}

	#endregion enableDisable

	#region set and change selected costumes
	/* ako kategorija nije fur eyes ili costumes  namesta se costumes selektovan na false i stavljaju se uvek podesavanja u active */
	public void SetActiveDataForCategory(int categoryIndex)
	{
		// Committing a costume turns costume mode on in memory and in PlayerPrefs.
		if (catArray [categoryIndex].categoryType == Category.Type.Costumes) 
		{
			costumeSelected = true;
			PlayerPrefs.SetInt ("costumeSelected", 1);

			// Stops before the last category. Every earlier category that is not eyes or fur is
			// reset to element 0, both in memory and under its "characterActive" key.
			for (int i = 0; i < catArray.Length-1; i++) 
			{
				
				if (catArray [i].categoryType != Category.Type.EyeColor && catArray [i].categoryType != Category.Type.Furs) 
				{
					SetActiveProp (i, 0);
					PlayerPrefs.SetInt ("characterActive" + i.ToString (), 0);
				}
			}


		}
		else if(catArray [categoryIndex].categoryType != Category.Type.EyeColor && catArray [categoryIndex].categoryType != Category.Type.Furs)
		{
			// Committing a plain item leaves costume mode, clears all costume active flags and
			// saves element 0 for category 5. Eye and fur commits reach neither branch, so costume
			// mode is unchanged.
			costumeSelected = false;
			PlayerPrefs.SetInt ("costumeSelected", 0);

			DeselectAllCostumes ();

			PlayerPrefs.SetInt ("characterActive5", 0);
		}

		// Saves the current (previewed) index as the category's saved choice, which GetActiveData
		// and ResetCategory read back.
		PlayerPrefs.SetInt ("characterActive" + categoryIndex.ToString (), getCurrentElementIndex (categoryIndex));
		if (catArray [categoryIndex].categoryType != Category.Type.Costumes) 
		{
			// Costumes keep no color; other categories save the current element's color under the
			// per-element key.
			PlayerPrefs.SetInt ("colorActiveCharacterC" + categoryIndex.ToString () + "E" + getCurrentElementIndex (categoryIndex).ToString (), catArray [categoryIndex].elements [getCurrentElementIndex (categoryIndex)].currentColorIndex);
		}
	}

	/* end */
	public void ChangeSelectedCostumes(bool stanje)
	{
		// Changes only the in-memory flag; the saved "costumeSelected" key is left as it is.
		costumeSelected = stanje;
	}

	private void DeselectAllCostumes()
	{
		for (int i = 0; i < catArray[5].elements.Length; i++) 
		{
			catArray [5].elements [i].active = false;
		}
	}

	#endregion

	#region get active data if costume is selects

	/*proverava se dali je costume selektovan pa se selektuju odgovarajuci elementi */
	public void GetActiveData()
	{
		// Each saved choice falls back to the active element set in catArray when its key is
		// missing.
		if (PlayerPrefs.GetInt ("costumeSelected", 0) == 1) 
		{
			// costumeSelected may still be false here, so ViewElement draws nothing for the
			// costume. The parts appear once an eye or fur SetElement reaches
			// ViewElementMaterialObject, which checks the saved key and redraws the costume that
			// was just marked active.
			SetElement (5, PlayerPrefs.GetInt ("characterActive5", getActiveElementIndex (5)));

			for (int i = 0; i < catArray.Length-1; i++) 
			{
				
				if (catArray [i].categoryType == Category.Type.EyeColor || catArray [i].categoryType == Category.Type.Furs) 
				{
					SetElement (i, PlayerPrefs.GetInt ("characterActive" + i.ToString (), getActiveElementIndex(i)));
				}
			}
		} 
		else 
		{
			// Without a costume, every category except the last is reapplied.
			for (int i = 0; i < catArray.Length-1; i++) 
			{
				SetElement (i, PlayerPrefs.GetInt ("characterActive" + i.ToString (), getActiveElementIndex(i)));
			}
		}

		if (showNumber) 
		{
			SetNewElementsBadgeMainInterface ();
		}
	}

	/* resetovanje trenutne kategorije */
	public void ResetCategory(int categoryIndex)
	{
		// Drops an uncommitted preview by reapplying the saved choice.
		SetElement (categoryIndex, PlayerPrefs.GetInt ("characterActive" + categoryIndex.ToString (), getActiveElementIndex(categoryIndex)));
	}

	/* end */
	/* get current element name for trying */
	public string GetElementName(int categoryIndex, int elementIndex)
	{
		return dressLocalization.VratiMiTekstBezEntera (catArray [categoryIndex].elements [elementIndex].localizationIndex);
	}

	/* end */
	#endregion get active data if costume is selects

	#region trying check

	public string GetCurrentElementName()
	{
		// Needs a current element in the current category; the 1000 fallback would be out of
		// range.
		return dressLocalization.VratiMiTekstBezEntera( catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].localizationIndex);
	}

	/*proverava se dali je trenutno selektovani objekat selektovan */
	public bool IsCurrentElementSelected()
	{
		// In costume mode, items from categories other than costumes, fur and eyes always report
		// as not selected.
		if (costumeSelected || PlayerPrefs.GetInt ("costumeSelected",0) == 1) 
		{
			if (catArray [getCurrentCategoryIndex ()].categoryType != Category.Type.Costumes 
				&& catArray [getCurrentCategoryIndex ()].categoryType != Category.Type.Furs
				&& catArray [getCurrentCategoryIndex ()].categoryType != Category.Type.EyeColor) 
			{
				return false;
			} 
		} 

		// An element counts as selected when it is active. A costume also needs the saved costume
		// flag, so an active costume outside costume mode reports false.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].active == true) 
		{
			if (catArray [getCurrentCategoryIndex ()].categoryType == Category.Type.Costumes && PlayerPrefs.GetInt ("costumeSelected",0) != 1) 
			{
				return false;
			} 
			return true;
		}

		return false;
	}
    /*ako je zakljucan vraca se da je*/
    public bool IsCurrentElementLocked()
	{
		// Reports locked only when the level is not yet reached and the element is neither premium
		// nor priced. A level-5 element at level 3 with price 0 and not premium is locked; the
		// same element with price 50 is not.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= LevelKontroler.level) 
		{
			return false;
		}
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium) 
		{
			return false;
		}
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 ) 
		{
			return false;
		}
		return true;
	}
    /*ako je selektavan vraca se da je */
    public bool IsCurrentElementSelect()
	{
		// Checked in order: special items depend only on isUnlockedSpecial, and holiday items only
		// on bought. Anything else needs the level reached, the full game if it is premium, and a
		// purchase if it is priced.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlocksDirectly) 
		{
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].isUnlockedSpecial) 
			{
				return true;
			} 
			else 
			{
				return false;
			}
		}
		if (IsCurrentElementEasterLocked ()) 
		{
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			} else {
				return false;
			}
		} 
		else 
		{
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= LevelKontroler.level) 
			{
				if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && LevelKontroler.fullGame==false) 
				{
					return false;
				}
				if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought == false) 
				{
					return false;
				}
				return true;
			}
		}

		return false;
	}
    /*ako je premium  vraca se da je */
    public bool IsCurrentElementPremium()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium) 
		{
			return true;
		}

		return false;
	}
    /* ako je buyable vraca se da se moze kupiti */
    public bool IsCurrentElementBuyable()
	{
		// Buyable means it has a price and is not yet bought; the level is not considered.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought == false ) 
		{
			return true;
		}
		return false;
	}
    /* ako je sposecial vraca se da je */
    public bool IsCurrentElementSpecialLocked()
	{
		// Locked only for elements that unlock directly and have not yet been specially unlocked.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlocksDirectly) 
		{
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].isUnlockedSpecial == false) 
			{
				return true;
			} 
			else 
			{
				return false;
			}
		} 
		return false;
	}
    /*dela proveru sa datumima */
    private bool CheckDate(int day)
	{		
		// Builds a date from a fixed year and month and the given day. That day must exist in the
		// month, or the DateTime constructor throws. Element.dateOfElement defaults to 1.
		System.DateTime datum_za_desifrovanje = new System.DateTime (2017, 4, day);
		// Today is rebuilt without its time part, so the difference is a whole number of days.
		System.DateTime danasnji_datum = new System.DateTime (System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);


		System.TimeSpan razlika = datum_za_desifrovanje.Subtract (danasnji_datum);

		int rastojanje = (int)razlika.TotalDays;

		Debug.Log (datum_za_desifrovanje);
		Debug.Log (danasnji_datum);
		Debug.Log ("diference in days: " + rastojanje);
		// True while the fixed date is today or later. A 2-day difference returns true; -1 returns
		// false.
		if (rastojanje >= 0) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}
	/* end */
	/* easter props i vraca se da je easterLocked */
	public bool IsCurrentElementEasterLocked()
	{
		// Only elements flagged isEasterElement are date-checked; all others report false.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].isEasterElement) 
		{
			int datum_za_otkljucavanje = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].dateOfElement;

			Debug.Log ("ovde ispitaj datum da znas dal je zakljucan");

			return CheckDate (datum_za_otkljucavanje);
		}
		return false;
	}
	/* end */
	#endregion trying check

	#region buy element

	/* kupi se trazeni element za kategoriju se postavlja da je bought to true */
	public void OpenItemUsingEgg(int category, int element)
	{
		// Marks the element bought and saves every bought array immediately, unlike
		// SetCurrentElementBought, which changes memory only until SetOnEnd.
		Debug.Log ("OpenItemUsingEgg cat: " + category + " elem: " + element);

		catArray [category].elements [element].bought = true;
		SetBoughtElements ();
	}
	/* end */
	/* kupuje se current odabran element */
	public void SetCurrentElementBought()
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought = true;
	}

	public int getCurrentElementPrice()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
	}
	/* end */
	/* getter za to koji je odgovarajuci level */
	public int getCurrentElementUnlockLvl()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
	}

	/* end */
		
	public void UnlockAllUntilLvl(int lvl)
	{
	}
	#endregion buy element

	#region seen and bought array 
	/* uzimaju se pomocni boolovi u kojima se pamti arraj za odredjenu kategoriju */
	public void GetNotSeenObj()
	{

		// Each category is saved under its own "characterSeen" key, one flag per element position.
		for (int i = 0; i < catArray.Length; i++) 
		{
			bool[] twinArray = new bool[catArray [i].elements.Length];

			twinArray = PlayerPrefsX.GetBoolArray ("characterSeen" + i.ToString (), false, catArray [i].elements.Length);

			int najmanjiArray;


			// Copies only as many flags as both arrays hold. If 10 were saved and 12 elements now
			// exist, the last two keep their catArray values.
			if (catArray [i].elements.Length < twinArray.Length) {
				najmanjiArray = catArray [i].elements.Length;
			} else {
				najmanjiArray = twinArray.Length;
			}

			for (int j = 0; j <najmanjiArray; j++) 
			{
				catArray [i].elements [j].seen = twinArray [j];
			}

		}
	}
    /* end */
    /* postavljaju se vrednosti u promenljive koje sadrze array za odredjenu kategoriju */
    public void SetNotSeenObj()
	{
		// Flags are stored by position, so reordering elements in catArray shifts which element
		// each saved flag belongs to.
		for (int i = 0; i < catArray.Length; i++) 
		{			
			bool[] twinArray = new bool[catArray [i].elements.Length];

			for (int j = 0; j < catArray [i].elements.Length; j++) 
			{
				twinArray[j] = catArray [i].elements [j].seen;
			}

			PlayerPrefsX.SetBoolArray ("characterSeen" + i.ToString (), twinArray);
		}	
	}
    /* end */
    /* setuju se artikli koji su kupljeni u Key-Value */
    private void SetBoughtElements()
	{
		// Mirrors SetNotSeenObj for the bought flag under "boughtCharacter" keys.
		for (int i = 0; i < catArray.Length; i++) 
		{
			bool[] twinArray = new bool[catArray [i].elements.Length];

			for (int j = 0; j < catArray [i].elements.Length; j++) 
			{
				twinArray[j] = catArray [i].elements [j].bought;
			}

			PlayerPrefsX.SetBoolArray ("boughtCharacter" + i.ToString (), twinArray);
		}
	}
    /* end */
    /* uzimaju se artikli koji su kupljeni iz Key - Value */
    private void GetBoughtElements()
	{
		// Uses the same shorter-length copy as GetNotSeenObj, so a changed element count cannot
		// index past either array.
		for (int i = 0; i < catArray.Length; i++) 
		{
			bool[] twinArray = new bool[catArray [i].elements.Length];


			twinArray = PlayerPrefsX.GetBoolArray ("boughtCharacter" + i.ToString (), false, catArray [i].elements.Length);

			int najmanjiArray;


			if (catArray [i].elements.Length < twinArray.Length) {
				najmanjiArray = catArray [i].elements.Length;
			} else {
				najmanjiArray = twinArray.Length;
			}

			for (int j = 0; j < najmanjiArray; j++) 
			{
				catArray [i].elements [j].bought = twinArray [j];
			}
		}
	}
	/* end */
	#endregion array

	#region awake,enable, disable



    private void Awake()
	{
	}
	/* end */
	private void UnlockSpecialOutfit(int number)
	{
		// Numbers 0 to 3 map to outfit elements 24 to 27 of category 4, so number 2 unlocks
		// element 26. Category 4 needs at least 28 elements.
		catArray [4].elements [24 + number].isUnlockedSpecial = true;
	}

    /* namestanje okruzenja u zavisnosti od sobe, razifisanje kupljenih elemenata, setovanja trenutnih aktivnih elemenata */
    private void OnEnable()
	{
		// Scene indices 23 to 27, or maliModel, switch outfits and costumes to the Baby folders
		// before any texture is loaded.
		if (Application.loadedLevel == 23 || Application.loadedLevel == 24 || Application.loadedLevel == 25 || Application.loadedLevel == 26 || Application.loadedLevel == 27 || maliModel) 
		{
			pathToResourcesOutfits  = pathToResourcesOutfitsBaby;
			pathToResourcesCostumes = pathToResourcesCostumesBaby;
		}


		// Only the presence of each "UnlockedSpecialOutfit" key matters; its stored value is not
		// read.
		for (int i = 0; i < 4; i++) 
		{
			if (PlayerPrefs.HasKey ("UnlockedSpecialOutfit" + i.ToString ())) 
			{
				UnlockSpecialOutfit (i);
			}
		}
		SetElementNames();
		// Seen and bought flags are loaded before GetActiveData, because the badge it refreshes
		// and the lock checks read them.
		GetNotSeenObj ();
		GetBoughtElements ();
		GetActiveData ();

	}

	/* postavljanje novih objekata i postavljanje aktivnikh elemenata */
	public void SetOnEnd()
	{
		// Writes the seen and bought flags, then PlayerPrefs.Save flushes them. Saved choices are
		// written separately by SetActiveDataForCategory.
		SetNotSeenObj ();
		SetBoughtElements ();

		PlayerPrefs.Save ();
	}

	/* end */
	#endregion awake,enable, disable

	#region Reorder elements


	/*sluzi za reorder svih otkljucavajucih liniija kako su posle u poslednjoj za redom stavljane te sada se one sortiraju u pocetne linije */
	private void ReorderElements()
    {
		int[] newOrder = new int[] {0,5,9,13,18,25,
									1,2,3,4,20,22,23,27,30,
									6,7,24,
									16,19,
									17,
									14,
									8,10,29,28,26,
									15,11,12,
									21 
									};

		// Elements are first copied into a list in the order given by newOrder and then written
		// back by position. Reading everything first keeps the writes from overwriting entries not
		// yet read, so position 1 ends up with the old element 5.
		List<Element> listToCheck = new List<Element> ();
        int j;
        for (j = 0; j < catArray[1].elements.Length; j++)
        {
			listToCheck.Add(catArray[1].elements[newOrder[j]]);

        }
        int i;
		for (i = 0; i < newOrder.Length; i++)
		{
			catArray[1].elements[i] = listToCheck[i];

		}

		int[] newOrderClothes = new int[] { 0,1,2,3,7,6,8,4,
											9,10,11,12,13,14,15,
											5,
											16,17,18,19,
											20,21,
											22,
											23,24,
											25,
											26,
											27, };

        List<Element> listToCheck2 = new List<Element>();
        int k;
        for (k = 0; k < catArray[0].elements.Length; k++)
        {
            listToCheck2.Add(catArray[0].elements[newOrderClothes[k]]);

        }
        int l;
        for (l = 0; l < newOrderClothes.Length; l++)
        {
            catArray[0].elements[l] = listToCheck2[l];

        }



		int[] newOrderOutfits = new int[] {0,30,28,34,40,44,48,
											1,2,3,32,37,27,
											4,5,31,35,29,
											6,8,33,36,
											7,9,10,38,39,41,43,
											11,13,
											12,42,
											14,
											45,
											21,
											16,17,18,19,
											15,
											46,
											20,22,23,24,25,26,
											47
											};




		List<Element> listToCheck3 = new List<Element>();
		for (int o = 0; o < catArray[3].elements.Length; o++)
		{
			listToCheck3.Add(catArray[3].elements[newOrderOutfits[o]]);

		}

		for (int d = 0; d < newOrderOutfits.Length; d++)
		{
			catArray[3].elements[d] = listToCheck3[d];
		}
	}
	/* end */
	private void PrintBoolArray(bool[] array)
	{
		string ispis = string.Empty;
		for (int i = 0; i < array.Length; i++) 
		{
			if (array [i]) {
				ispis = ispis + " " +  array [i].ToString ();
			} else {
				ispis = ispis + " " +  array [i].ToString ();
			}
		}

	}
	#endregion reorder elements

	#region application pause/stop
	private void OnApplicationPause(bool paused)
	{
		if (paused == false) 
		{
		}
	}

	#endregion pause/stop

	#region localization

	public void ChangeLanguage(string[] items, float[] size)
	{
	}
	#endregion localization

	#region puzzles

	public TypeOfDressElement ReturnGlobalType(int category)
	{
		// Fixed mapping from category position to a global type; any other position falls back to
		// DressHats.
		if (category == 0) {
			return TypeOfDressElement.DressHats;
		} else if (category == 1) {return TypeOfDressElement.DressFurs;
		} else if (category == 2) {return TypeOfDressElement.DressEyes;
		} else if (category == 3) {return TypeOfDressElement.DressEyeglasses;
		} else if (category == 4){return TypeOfDressElement.DressOutfits;}
		else if (category == 5){return TypeOfDressElement.DressCostumes;}

		return TypeOfDressElement.DressHats;
	}

	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		// Collects every element in every category whose unlockAtLvl equals level exactly, with
		// its name index, name size and mapped type.
		List<LevelElement> lista = new List<LevelElement> ();

		for (int i = 0; i < catArray.Length; i++) 
		{
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				if (catArray [i].elements [j].unlockAtLvl == level) {
					LevelElement item = new LevelElement ();
					item.level = level;
					item.nameOfElementIndex=catArray [i].elements [j].localizationIndex;
					item.sizeOfName = catArray [i].elements [j].localizationSize;
					item.typeOfElement=ReturnGlobalType(i);
					lista.Add (item);
				}
			}
		}

		return lista;
	}
	#endregion
	/*************************************** classes *************************************/
	#region CatCategory
	/* classa definise kategoriju koja moze argument, edc, te za podelu za ubacivanje u UI */
	[System.Serializable]
	public class Category
	{
		public string categoryName;
				
		/// <summary>
		/// categoryType, not position, chooses the drawing branch in ViewElement and
		/// ViewResetedElements.
		/// </summary>
		public enum Type
		{
			Costumes,
			Clothes,
			Glasses,
			Furs,
			Hats,
			EyeColor
		}

		public Type categoryType;

		[Reorderable]
		public ElementList elements;

	}
	#endregion CatCategory
	#region ElementList
	/// <summary>
	/// A ReorderableArray subclass gives the indexing and Length used throughout, along with the
	/// [Reorderable] inspector list.
	/// </summary>
	[System.Serializable]
	public class ElementList : ReorderableArray<Element> {
	}
	#endregion ElementList
	#region element
    /* sadrzi klasu element koja je unutar categorije,sadrzi elemnte za check za proveru, materijale, simple objekte, boje, lokalizaciju elemenata, outfitse, specijalne i unicke */
	[System.Serializable]
	public class Element
	{
		public string elementName;
		/* check arguments check */
		#region check arguments
		[Header("Booleans")]
		public bool unlocked;
		/// <summary>
		/// Persisted per position by SetBoughtElements and GetBoughtElements.
		/// </summary>
		public bool bought;
		/// <summary>
		/// Persisted per position by SetNotSeenObj and GetNotSeenObj; it drives the badge and the
		/// unseen lists.
		/// </summary>
		public bool seen;
		/// <summary>
		/// Cleared whenever the element is viewed.
		/// </summary>
		public bool boolNew;
		/// <summary>
		/// The committed choice; SetActiveProp keeps at most one per category.
		/// </summary>
		public bool active;
		/// <summary>
		/// The previewed element, set by ViewElement; at most one per category after a view.
		/// </summary>
		public bool current;
		/// <summary>
		/// A premium element passes IsCurrentElementSelect only while LevelKontroler.fullGame is
		/// true.
		/// </summary>
		public bool premium = false;

		#endregion check arguments

		/* level and price item unlock arguments */
		#region level and price arguments
		[Header("LevelAndPrice")]
		public int unlockAtLvl;
		/// <summary>
		/// A price above zero keeps the element buyable, and not selectable, until bought.
		/// </summary>
		public int price;

		#endregion level and price arguments



        /* material needed arguments */
		#region material arguments

		[Header("MaterialObjects")]
		public Material mat;
		/// <summary>
		/// Used as the texture file name when hasDiferentStyles is set, so 7 loads
		/// "DressUp/Outfits/7" for an outfit.
		/// </summary>
		public int materialID;

		[Tooltip("ako ima masku onda se na isti mat kao druga tekstura stavlja maska")]
		public bool hasMaskForMaterial;
		public int numberOfMask;

		#endregion material arguments

		/* 3D objects arguments arguments */
		#region 3D objects arguments
		[Header("SimpleObjects")]
		public bool simpleObjects;
		/// <summary>
		/// Switched on and off for Hats, Glasses and Clothes categories and for categories 0, 3 and
		/// 4.
		/// </summary>
		public GameObject Object1;

		#endregion 3D objects arguments

		/* for coloring if wanted arguments */
		#region coloring arguments
		[Header("Colors")]
		public bool colorable;
		/// <summary>
		/// Written by setCurrentColorIndex and saved under the per-element color key.
		/// </summary>
		public int currentColorIndex;
		public int indexOfColorToShow;
		public int numberOfPalette;
		#endregion coloring arguments

		/* localization arg */
		#region localization args
		[Header("Localisation")]
		public int localizationIndex;
		/// <summary>
		/// Copied into LevelElement.sizeOfName by ReturnElementsOnLevel.
		/// </summary>
		public float localizationSize = 1.0f;

		#endregion localization args
		/* costumes arguments */
		#region differentStyles arguments


		[Header("Costumes&Outfits")]
		public GameObject[] partsOfCostumes;
		/// <summary>
		/// When set, the element's mat.mainTexture is replaced by the texture named by materialID
		/// each time it is shown.
		/// </summary>
		[Tooltip("za ustedu koristiti mat iz MaterialObjects kao materijal za deo kome se menja stil")]
		public bool hasDiferentStyles;

		/// <summary>
		/// The day handed to CheckDate for elements flagged isEasterElement.
		/// </summary>
		public int dateOfElement = 1;

		#endregion

		#region specijalni
		/// <summary>
		/// unlocksDirectly elements are gated only by isUnlockedSpecial, which UnlockSpecialOutfit
		/// sets from PlayerPrefs keys.
		/// </summary>
		[Header("Specials")]
		public bool unlocksDirectly=false;
		public bool isUnlockedSpecial=false;
		public TypeOfSpecialUnlock typeSpecial;
		
		#endregion

		/// <summary>
		/// Such elements become selectable only once bought, and are reported as date-locked
		/// through IsCurrentElementEasterLocked.
		/// </summary>
		[Header("Easter")]
		public bool isEasterElement=false;
	}

	#endregion element

	#region typeOfSpecialOutfit
	public enum TypeOfSpecialUnlock
	{
		PoklonOutfit1,
		PoklonOutfit2,
		PoklonOutfit3,
		PoklonOutfit4
	}
	#endregion 
	#region materialProps
	[System.Serializable]
	public class MaterialProps
	{
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}
	#endregion
	#region ColorsCombination
	[System.Serializable]
	public class ColorCombination
	{
		public Color[] list;
	}
	#endregion ColorsCombination
	#region ColorsPalette
	/* klasa koja se prikazuje palleta odredjenih kategorija koja definise kako se pallete construisu, ima ih vise u svrhu razlicitih top deo i bottom dela */
	[System.Serializable]
	public class ColoringPalette
	{
		
		public Color[] list;

	}
	#endregion

    #region MODELS

	public enum TipModela
	{
		VelikiModel,
		MaliModel,
	}
	/* za biranje modela koji se pokazuje u sobi */
	public enum TipSobeZaDressUp
	{		
		DressUp,
		Dnevna,
		Kuhinja,
		Kupatilo,
		Spavaca,
		SminkanjeSoba
	}

    #endregion
}
