/*
 * Drives a bathroom customisation screen made of categories, each holding elements that are either
 * scene objects to switch on or textures and tints written into shared materials. Viewing an
 * element goes through ViewElement, which swaps the object or material, marks the element seen and
 * makes it the only current element of its category; SetElement also makes it the only active one.
 * Lock and select checks compare each element's unlockAtLvl, premium, price and bought flags with
 * LevelKontroler.level and LevelKontroler.fullGame. Seen and bought flags, the chosen element per
 * category and each element's colour index are kept in PlayerPrefs, restored in OnEnable and
 * written by SetActiveDataForCategory, setCurrentColorIndex and SetOnEnd. The persistence code
 * indexes categories 0 to 5 directly, so catArray needs at least six entries in that order.
 */
using UnityEngine;
using System;
using Malee;
using UnityEngine.UI;
using System.Collections.Generic;
public class DressBathRoom : MonoBehaviour {
	
	
	/// <summary>
	/// Shared materials: changing their texture, scale or colour changes every renderer that uses
	/// them, so each category edits one material and not a per-element copy.
	/// </summary>
	public Material wallpaperMat;
	
	[Space(5)]
	public Material tilesMat;
	
	/// <summary>
	/// Floor elements write the same texture and colour here as into tilesMat, but with a different
	/// tiling scale.
	/// </summary>
	public Material tilesStrechedMat;
	
	[Space(5)]
	public Material carpetMat;
	
	[Space(5)]
	public Material doorMat;
	
	/// <summary>
	/// Category of the last element passed to ViewElement; every "Current" accessor below reads the
	/// element of this category whose current flag is set.
	/// </summary>
	private int currentCategoryIndex = 0;
    
	[Space(10)]
	public Category[] catArray;
	
	[Serializable]
	public class ElementList : ReorderableArray<Element>
	{
		
	}
	
	[Serializable]
	public class Element
	{
		public string elementName;
		
		
		
		
		public bool unlocked = false;
		public bool bought;
		/// <summary>
		/// Set by ViewElement once the level reaches unlockAtLvl; unseen elements feed the badge
		/// counts and ViewNextUnseenElement.
		/// </summary>
		public bool seen = false;
		/// <summary>
		/// Separate from seen: only getNewElements and ViewNextNewElement read it, and
		/// ViewNextNewElement clears it.
		/// </summary>
		public bool boolNew;
		
		
		/// <summary>
		/// active marks the element applied by SetElement, while current marks the one being
		/// viewed; both are kept to at most one true per category by SetActiveProp and ViewElement.
		/// </summary>
		public bool active = false;
		public bool current = false;
		
		public bool premium;
		
		public int unlockAtLvl;
		public int price;
		
		
		/// <summary>
		/// Elements of Toilets and Mirrors categories use Object1; the other categories use
		/// materialElements for tiling and the element index for the texture name.
		/// </summary>
		public bool materialChange = false;
		public Material mat;
		public MaterialProps materialElements;
		
		
		
		public bool simpleObjects = false;
		public GameObject Object1;
		public GameObject Object2;
		
		public bool colorable;
		/// <summary>
		/// Index into the palette matching the category type; stored per element under the key
		/// "colorActiveBathC{category}E{element}".
		/// </summary>
		public int currentColorIndex;
		
		public int localizationIndex;
        public float localizationSize = 1;
	}
	/// <summary>
	/// Texture folders for Resources.Load; the file name under each is the element's index, so
	/// element order in the inspector must match the texture names.
	/// </summary>
	private string pathToResourcesFloor = "MenjanjeSoba/Kupatilo/PaterniPlocice/";
	private string pathToResourcesDoor = "MenjanjeSoba/Kupatilo/PaterniVrata/";
	private string pathToResourcesRugs = "MenjanjeSoba/Kupatilo/PaterniTepisi/";
	private string pathToResourcesWall = "MenjanjeSoba/ZajednickiPaterniZid/";
	
	[Serializable]
    public class Category
    {
        public string categoryName;
        /// <summary>
        /// Chooses the path in ViewElement, ColorElement and ChangeMaterialForCategory: object
        /// toggling for Toilets and Mirrors, material swapping for the rest.
        /// </summary>
        public Type categoryType;
        [Reorderable]
        public ElementList elements;
        /// <summary>
        /// Toilets has value 0, which ViewElement tests numerically, so reordering this enum
        /// changes which categories toggle objects.
        /// </summary>
        public enum Type { Toilets, Mirrors, Doors, Rugs, Floor, Wall }
        
        public bool colorableSimple = false;
        public int paletteIndex = 0;
        
    }
    
	[Serializable]
    public class MaterialProps
    {
       /// <summary>
       /// Written into mainTextureScale as repeat counts; for example xTiling 2 and yTiling 3
       /// repeat the texture twice across and three times down.
       /// </summary>
       public int xTiling;
       public int yTiling;
       public string pathToResource;
    }
	
	[Serializable]
    public class ColoringPalette
    {
       public string name;
       
       /// <summary>
       /// Indexed by an element's currentColorIndex, so every stored colour index must be below
       /// this length.
       /// </summary>
       public Color[] list;
    }
    /// <summary>
    /// Filled in OnDisable from the colour and element index of categories 3 and 4, so they hold
    /// the last choice after this component is disabled.
    /// </summary>
    public static Color bojaZaKupatilo = Color.white;
    public static int brojkaTekstureKupatilo = 0;
    public static Color bojaZaKupatiloDole = Color.white;
    public static int brojkaTekstureKupatiloDole = 0;
    public ColoringPalette palette;
    public ColoringPalette paletteTiles;
    public ColoringPalette paletteDoors;
    public ColoringPalette paletteCarpets;
	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	public DressUpLocalization dressLocalization;
    public Slajder_i_Kliker slajder;
    /// <summary>
    /// Sums unseen counts over all categories to show or hide the main badge, then moves the slider
    /// depending on which categories have unseen elements.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
	{
        List<int> badges = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int numberOfBadges = 0;
        for (int i = 0; i < badges.Count; i++)
        {
            numberOfBadges += badges[i];
        }

        if (numberOfBadges==0)
            MainDressUpBadge.SetActive(false);
        else
            MainDressUpBadge.SetActive(true);

		newElementsCountBadge.text = numberOfBadges.ToString();


        // Stays true when categories 0 to 3 have unseen elements or when no category has any; only
        // unseen elements limited to categories 4 and up turn it false. Needs at least four
        // categories.
        bool moveTheSlider = true;
        if (badges[0] > 0 || badges[1] > 0 || badges[2] > 0 || badges[3] > 0)
        {
            moveTheSlider = true;
        }
        else
        {
            for (int i = 4; i < badges.Count; i++)
            {
                if (badges[i] > 0)
                    moveTheSlider = false;
            }
        }

        if (moveTheSlider)
        {
            if (slajder != null)
                slajder.Zadnja_pozicija(1.5f);
        }
        else
        {
            // With six categories this gives 1.5 - (6 - 4) = -0.5.
            if (slajder != null)
                slajder.Zadnja_pozicija(1.5f - (badges.Count - 4));
        }
	}
    /// <summary>
    /// Returns one count per category, in catArray order, of elements that are unseen, already
    /// reached by the level and have unlockAtLvl above 1, so elements available from the start
    /// never count.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        List<int> number = new List<int>();

        for (int i = 0; i < catArray.Length; i++)
        {
            number.Add(0);
        }

        for (int kat = 0; kat < catArray.Length; kat++)
        {
            int brojka = 0;
            for (int el = 0; el < catArray[kat].elements.Length; el++)
            {
                if (!catArray[kat].elements[el].seen 
                    && LevelKontroler.level >= catArray[kat].elements[el].unlockAtLvl
                    && catArray[kat].elements[el].unlockAtLvl > 1)
                {
                    brojka++;
                }
            }

            number[kat] = brojka;
        }

        return number;
    }

    /// <summary>
    /// Cleared by the first OnApplicationPause call.
    /// </summary>
    private bool start = true;

    /// <summary>
    /// Gates OnEnable and OnApplicationPause, so a disabled copy of this component neither restores
    /// nor reapplies saved state.
    /// </summary>
    public bool ExecuteInThisScene = true;
	/// <summary>
	/// Indices of elements whose boolNew flag is set, in element order.
	/// </summary>
	public List<int> getNewElements(int categoryIndex)
	{
		List<int> newElements = new List<int>();
		
		for(int el = 0; el < catArray[categoryIndex].elements.Length; el++)
		{
			if (catArray[categoryIndex].elements[el].boolNew)
			{
				newElements.Add(el);
			}
		}
		
		return newElements;
	}
	
	/// <summary>
	/// Same test as GetCategoryIndecesAndElementsNumberForUnseenElements, but returns the matching
	/// element indices of one category.
	/// </summary>
	public List<int> getUnseenElements(int categoryIndex)
	{
		List<int> newElements = new List<int>();
		
		for(int el = 0; el < catArray[categoryIndex].elements.Length; el++)
		{
			if (!catArray[categoryIndex].elements[el].seen 
				&& LevelKontroler.level >= catArray[categoryIndex].elements[el].unlockAtLvl
                && catArray[categoryIndex].elements[el].unlockAtLvl > 1)
			{
				newElements.Add(el);
			}
		}
		
		return newElements;
	}
	
	public int getElementPrice(int categoryIndex, int elementIndex)
	{
		return catArray[categoryIndex].elements[elementIndex].price;
	}
	
	public void UnlockElement(int categoryIndex, int elementIndex)
	{
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}
	
	/// <summary>
	/// Shows the element and also records it as the applied one; ViewElement alone only previews
	/// it.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex)
	{
		ViewElement(categoryIndex, elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}
	
	/// <summary>
	/// Clears every active flag in the category first so only elementIndex stays active.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			catArray[categoryIndex].elements[i].active = false;
		}
		
		catArray[categoryIndex].elements[elementIndex].active = true;
	}
	
	/// <summary>
	/// Reapplies the active element of each category, undoing previews of elements that were only
	/// viewed.
	/// </summary>
	public void ResetElements()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].active)
				{
					ViewElement(i, j);
				}
			}
		}
	}
	
	/// <summary>
	/// Like ResetElements but leaves the given category as it is, so its preview stays on screen.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat)
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			if (i!=exceptThisCat)
			{
				for (int j = 0; j < catArray[i].elements.Length; j++)
				{
					if (catArray[i].elements[j].active)
					{
						ViewElement(i, j);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the element's visuals once, moves the current flag to it and makes its category the
	/// current one; elements not yet reached by the level stay unseen.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (i == elementIndex)
			{
				// da li je ogledalo 
				if (catArray[categoryIndex].categoryType == Category.Type.Mirrors || (int)catArray[categoryIndex].categoryType == 0)
				{
					
					for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
					{
						catArray[categoryIndex].elements[j].Object1.SetActive(false);
					}
					
					catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
					
				}else{
					
					ChangeMaterialForCategory(categoryIndex, elementIndex);
					
					// Non-colourable elements reset the shared material to white so a tint from a
					// previous element does not carry over.
					if (catArray[categoryIndex].elements[elementIndex].colorable)
					{
						ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
					}else{
						ColorElementToWhite(categoryIndex, elementIndex);
					}
				}
			
				
				currentCategoryIndex = categoryIndex;

                if (!catArray[categoryIndex].elements[i].seen
                && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
                {
                    catArray[categoryIndex].elements[i].seen = true;
                }
				
			}
			
			// Cleared for every element here, then set for the chosen one after the loop, so
			// exactly one element is current afterwards.
			catArray[categoryIndex].elements[i].current = false;

		}

        catArray[categoryIndex].elements[elementIndex].current = true;

		// Frees textures that the material swap above left unreferenced.
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Tints the material of the category type with the colour at that index in its palette, then
	/// stores the index on the element and in PlayerPrefs; Toilets and Mirrors change no material
	/// but still store the index.
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
		if (catArray[categoryIndex].categoryType == Category.Type.Doors)
		{
			doorMat.color = paletteDoors.list[palletteColorIndex];
		}else if (catArray[categoryIndex].categoryType == Category.Type.Rugs)
		{
			carpetMat.color = paletteCarpets.list[palletteColorIndex];
		}else if (catArray[categoryIndex].categoryType == Category.Type.Floor)
		{
			tilesMat.color = paletteTiles.list[palletteColorIndex];
			tilesStrechedMat.color = paletteTiles.list[palletteColorIndex];
		}else if (catArray[categoryIndex].categoryType == Category.Type.Wall)
		{
			wallpaperMat.color = palette.list[palletteColorIndex];
		}
		
		setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
	}
	
	/// <summary>
	/// Reads the current element of the current category; like the other "Current" helpers it needs
	/// ViewElement to have run for that category.
	/// </summary>
	public bool ReturnIsColorableElement()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
	}
	
	public void ColorElementToWhite(int categoryIndex, int elementIndex)
	{
		if (catArray[categoryIndex].categoryType == Category.Type.Doors)
		{
			doorMat.color = Color.white;
		}else if (catArray[categoryIndex].categoryType == Category.Type.Rugs)
		{
			carpetMat.color = Color.white;
		}else if (catArray[categoryIndex].categoryType == Category.Type.Floor)
		{
			tilesMat.color = Color.white;
			tilesStrechedMat.color = Color.white;
		}else if (catArray[categoryIndex].categoryType == Category.Type.Wall)
		{
			wallpaperMat.color = Color.white;
		}
	}
	
	/// <summary>
	/// Loads the texture named by the element index, e.g. element 4 loads the file "4" in the
	/// category folder, and sets the tiling from materialElements. Toilets and Mirrors are not
	/// handled here.
	/// </summary>
	private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
	{
		if (catArray[categoryIndex].categoryType == Category.Type.Doors)
		{
			doorMat.mainTexture = (Resources.Load(pathToResourcesDoor + elementIndex.ToString()) as Texture2D);
			doorMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}else if (catArray[categoryIndex].categoryType == Category.Type.Rugs)
		{
			carpetMat.mainTexture = (Resources.Load(pathToResourcesRugs + elementIndex.ToString()) as Texture2D);
			carpetMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}else if (catArray[categoryIndex].categoryType == Category.Type.Floor)
		{
			tilesMat.mainTexture = (Resources.Load(pathToResourcesFloor + elementIndex.ToString()) as Texture2D);
			tilesStrechedMat.mainTexture = (Resources.Load(pathToResourcesFloor + elementIndex.ToString()) as Texture2D);
			
			// tilesMat gets yTiling on both axes, while tilesStrechedMat below gets xTiling by
			// yTiling.
			tilesMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
			tilesStrechedMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}else if (catArray[categoryIndex].categoryType == Category.Type.Wall)
		{
			wallpaperMat.mainTexture = (Resources.Load(pathToResourcesWall + elementIndex.ToString()) as Texture2D);
			wallpaperMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}
		
	}
	
	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}
	
	public int getCurrentColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
	}
	
	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
	
		// Writes immediately but does not call PlayerPrefs.Save; SetActiveData and SetOnEnd flush.
		PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
	}
	
	
	/// <summary>
	/// All three length helpers return the length of palette, whatever argument is passed.
	/// </summary>
	public int getColorPaletteLengthForCurrentElement(int elementIndex)
	{
		return palette.list.Length;
	}
	
	public int getColorPaletteLengthForNextElement(int categoryIndex)
	{
		return palette.list.Length;
	}
	
	public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{
		return palette.list.Length;
	}
	
	/// <summary>
	/// Wraps past the last element to 0. When no element is current the index is 1000, so 1001 also
	/// wraps to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		
		int newEl = getCurrentElementIndex(categoryIndex) + 1;
		
		if (newEl > (catArray[categoryIndex].elements.Length - 1))
		{
			newEl = 0;
		}
		
		if (newEl < 0)
		{
			newEl = catArray[categoryIndex].elements.Length - 1;
		}
		
		return newEl;
	}
	
	/// <summary>
	/// Wraps from 0 to the last element; with no current element 999 is above the last index and
	/// becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int newEl = getCurrentElementIndex(categoryIndex) - 1;
		
		if (newEl < 0)
		{
			newEl = catArray[categoryIndex].elements.Length-1;
		}
		
		if (newEl > (catArray[categoryIndex].elements.Length - 1))
		{
			newEl = 0;
		}
		
		return newEl;
	}
	
	/// <summary>
	/// The result always has palette's length and is filled from the category's own palette, so
	/// that palette must have at least as many colours as palette.
	/// </summary>
	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
		Color[] list = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
		
		if (catArray[categoryIndex].categoryType == Category.Type.Doors)
		{
			for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
			{
				list[i] = paletteDoors.list[i];	
			}
		}else if (catArray[categoryIndex].categoryType == Category.Type.Rugs)
		{
			for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
			{
				list[i] = paletteCarpets.list[i];	
			}
		}else if (catArray[categoryIndex].categoryType == Category.Type.Floor)
		{
			for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
			{
				list[i] = paletteTiles.list[i];	
			}
		}else
		{
			for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
			{
				list[i] = palette.list[i];	
			}
		}
		
		
		return list;
	}

	/// <summary>
	/// Clears the flag of the first new element and shows it, so repeated calls step through new
	/// elements one by one.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (catArray[categoryIndex].elements[i].boolNew)
			{
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex, i);
				return;
			}
		}
	}
    /// <summary>
    /// Shows the first element counted as unseen; ViewElement then marks it seen, so the next call
    /// moves on to the following one.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen
                && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                        && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }

    }
    /// <summary>
    /// Same wrap-around as getNextElementIndex, then shows the result.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
	{
		int newEl = getCurrentElementIndex(categoryIndex) + 1;
		
		if (newEl > (catArray[categoryIndex].elements.Length - 1))
		{
			newEl = 0;
		}
		
		if (newEl < 0)
		{
			newEl = catArray[categoryIndex].elements.Length - 1;
		}
		
		ViewElement(categoryIndex, newEl);
	}
	
	public void ViewPrevElement(int categoryIndex)
	{
		
		int newEl = getCurrentElementIndex(categoryIndex) - 1;
		
		if (newEl < 0)
		{
			newEl = catArray[categoryIndex].elements.Length-1;
		}
		
		if (newEl > (catArray[categoryIndex].elements.Length - 1))
		{
			newEl = 0;
		}
		
		ViewElement(categoryIndex, newEl);
	}
	
	/// <summary>
	/// Returns the first element flagged current, or 1000 when none is, which any caller indexing
	/// elements with it cannot use.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (catArray[categoryIndex].elements[i].current)
			{
				return i;
			}
		}
	   
	    
	    return 1000;
	}
	
	/// <summary>
	/// Same search over the active flag, with the same 1000 result when no element is active.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (catArray[categoryIndex].elements[i].active)
			{
				return i;
			}
		}
	    
	    return 1000;
	}
	
	public string GetElementName(int categoryIndex, int elementIndex)
	{
		return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
	}
	
	public string GetCurrentElementName()
	{
		return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
	}
	
	public bool IsCurrentElementSelected()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
		{
			return true;
		}
		
		return false;
	}
	

	/// <summary>
	/// True only when the level is below unlockAtLvl and the element is neither premium nor priced
	/// above 0; premium or priced elements count as not locked here and are handled by
	/// IsCurrentElementSelect.
	/// </summary>
	public bool IsCurrentElementLocked()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
		{
			return false;
		}else
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
			{
				//ajmo proveriti da li je premium
				return false;
			}else
			{
				if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0)
				{
					//ajmo proveriti cenu
					return false;
				}else
				{
					//cena je besplatna
					return true;
				}
			}	
		}
	}
	
	/// <summary>
	/// True when the level reaches unlockAtLvl, the element is not premium unless
	/// LevelKontroler.fullGame is set, and it is free or already bought.
	/// </summary>
	public bool IsCurrentElementSelect()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !LevelKontroler.fullGame)
			{
				return false;
			}else
			{
				if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
				{
					//ajmo proveriti cenu
					return false;
				}else
				{
					//cena je besplatna
					return true;
				}
			}	
		}else
		{
			return false;
		}
	}
	
	public bool IsCurrentElementPremium()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
		{
			return true;
		}
		
		return false;
	}
	/// <summary>
	/// True for a priced element not yet bought; SetCurrentElementBought makes it false.
	/// </summary>
	public bool IsCurrentElementBuyable()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
		{
			return true;
		}

		return false;
	}
	public void SetCurrentElementBought()
	{
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
	}
	
	public int getCurrentElementPrice()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
	}
	
	public int getCurrentElementUnlockLvl()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
	}
	
	/// <summary>
	/// Writes the current element of categories 0 to 5 and the colour index of every element in
	/// categories 2 to 5, then flushes PlayerPrefs.
	/// </summary>
	private void SetActiveData()
	{ 
		PlayerPrefs.SetInt("bathActive0", getCurrentElementIndex(0));
		PlayerPrefs.SetInt("bathActive1", getCurrentElementIndex(1));
		PlayerPrefs.SetInt("bathActive2", getCurrentElementIndex(2));
		PlayerPrefs.SetInt("bathActive3", getCurrentElementIndex(3));
		PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));
		PlayerPrefs.SetInt("bathActive5", getCurrentElementIndex(5));
		
		int categoryIndex = 5;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), getCurrentColorIndex(categoryIndex, j));
		}
		
		categoryIndex = 4;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), getCurrentColorIndex(categoryIndex, j));
		}
		
		categoryIndex = 3;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), getCurrentColorIndex(categoryIndex, j));
		}
		
		categoryIndex = 2;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), getCurrentColorIndex(categoryIndex, j));
		}
		
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Loads seen flags per category from the bool array "BathroomSeen" plus the category index,
	/// asking for false defaults and the category's element count.
	/// </summary>
	public void GetNotSeenObj()
	{
		for (int i = 0; i <catArray.Length; i++)
		{
			bool[] seen = PlayerPrefsX.GetBoolArray("BathroomSeen" + i, false, catArray[i].elements.Length);
			
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = seen[j];
			}
		}
	}	

	/// <summary>
	/// Counterpart of GetNotSeenObj, saving one bool array per category under the same keys.
	/// </summary>
	public void SetNotSeenObj()
	{
		for (int i = 0; i <catArray.Length; i++)
		{
			bool[] seen = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				seen[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray("BathroomSeen" + i, seen);
		}
	}
	
	/// <summary>
	/// Saves bought flags per category under "boughtBathroom" plus the category index;
	/// GetBoughtElements reads them back by the same keys.
	/// </summary>
	private void SetBoughtElements()
	{
		for (int i = 0; i <catArray.Length; i++)
		{
			bool[] bought = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				bought[j] = catArray[i].elements[j].bought;
			}
			PlayerPrefsX.SetBoolArray("boughtBathroom" + i, bought);
		}
	}
	
	private void GetBoughtElements()
	{
		for (int i = 0; i <catArray.Length; i++)
		{
			bool[] bought = PlayerPrefsX.GetBoolArray("boughtBathroom" + i, false, catArray[i].elements.Length);
			
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = bought[j];
			}
		}
	}
	


	/// <summary>
	/// Seen and bought flags are loaded before GetActiveData because restoring elements through
	/// ViewElement marks them seen; loading afterwards would overwrite those marks.
	/// </summary>
	void OnEnable ()
	{
		if (ExecuteInThisScene)
		{
			SetElementNames();
			GetNotSeenObj();
			GetBoughtElements();
			
			GetActiveData();
		}
	}
	
	/// <summary>
	/// Copies the colour and element index of categories 3 and 4 into the static fields; both
	/// categories need a current element, as an index of 1000 cannot be used.
	/// </summary>
	void OnDisable()
    {
		bojaZaKupatilo = palette.list[catArray[3].elements[getCurrentElementIndex(3)].currentColorIndex];
		bojaZaKupatiloDole = palette.list[catArray[4].elements[getCurrentElementIndex(4)].currentColorIndex];
		
		brojkaTekstureKupatilo = getCurrentElementIndex(3);
		brojkaTekstureKupatiloDole = getCurrentElementIndex(4);
	}
	
	/// <summary>
	/// Persists the seen and bought flags and flushes; the chosen elements and colours are written
	/// elsewhere.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj();
		SetBoughtElements();
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Saves the current element of the category as its chosen one and applies it with SetElement
	/// so its active flag follows; categories 2 to 5 also save that element's colour index. Other
	/// indices do nothing.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
		switch (categoryIndex)
		{
		case 0:
			PlayerPrefs.SetInt("bathActive0", getCurrentElementIndex(0));
			
			SetElement(categoryIndex, getCurrentElementIndex(0));
			break;
		case 1:
			PlayerPrefs.SetInt("bathActive1", getCurrentElementIndex(1));
			
			SetElement(categoryIndex, getCurrentElementIndex(1));
			break;
		case 2:
			PlayerPrefs.SetInt("bathActive2", getCurrentElementIndex(2));
			
			SetElement(categoryIndex, getCurrentElementIndex(2));
			PlayerPrefs.SetInt("colorActiveBathC2E" + getCurrentElementIndex(2).ToString(), getCurrentColorIndex(2, getCurrentElementIndex(2)));
			break;
		case 3:
			PlayerPrefs.SetInt("bathActive3", getCurrentElementIndex(3));
			
			SetElement(categoryIndex, getCurrentElementIndex(3));
			PlayerPrefs.SetInt("colorActiveBathC3E" + getCurrentElementIndex(3).ToString(), getCurrentColorIndex(3, getCurrentElementIndex(3)));
			break;
		case 4:
			PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));
			
			SetElement(categoryIndex, getCurrentElementIndex(4));
			PlayerPrefs.SetInt("colorActiveBathC4E" + getCurrentElementIndex(4).ToString(), getCurrentColorIndex(4, getCurrentElementIndex(4)));
			break;
		case 5:
			PlayerPrefs.SetInt("bathActive5", getCurrentElementIndex(5));
			
			SetElement(categoryIndex, getCurrentElementIndex(5));
			PlayerPrefs.SetInt("colorActiveBathC5E" + getCurrentElementIndex(5).ToString(), getCurrentColorIndex(5, getCurrentElementIndex(5)));
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Restores every element's colour index for categories 2 to 5, then selects the saved element
	/// of each category 0 to 5.
	/// </summary>
	public void GetActiveData()
	{
		int categoryIndex = 2;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), 0));
			// Each call tints the shared material, so after the loop it shows the last element's
			// colour until SetElement below reapplies the chosen element's colour or white.
			ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
		}
		
		categoryIndex = 3;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), 0));
			ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
		}
		
		
		categoryIndex = 4;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), 0));
			ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
		}
		
		categoryIndex = 5;
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + j.ToString(), 0));
			ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
		}
		
		
		// Without a saved value the element already flagged active is used, or 1000 when none is.
		SetElement(0, PlayerPrefs.GetInt("bathActive0", getActiveElementIndex(0)));
		SetElement(1, PlayerPrefs.GetInt("bathActive1", getActiveElementIndex(1)));
		SetElement(2, PlayerPrefs.GetInt("bathActive2", getActiveElementIndex(2)));
		SetElement(3, PlayerPrefs.GetInt("bathActive3", getActiveElementIndex(3)));
		SetElement(4, PlayerPrefs.GetInt("bathActive4", getActiveElementIndex(4)));
		SetElement(5, PlayerPrefs.GetInt("bathActive5", getActiveElementIndex(5)));
	}
	
	/// <summary>
	/// Its only effect is to clear start on the first call, whether that call is a pause or a
	/// resume.
	/// </summary>
	void OnApplicationPause(bool paused)
    {
        if (ExecuteInThisScene)
        {
            if ((paused == false) || (start == true))
            {
                if (start)
                    start = !start;
            }
        }
    }
	
	
	public void ChangeLanguage(string[] items, float[] size)
	{
		
	}
	
	public void SetElementNames()
	{
		if (ExecuteInThisScene)
		{
		}
	}
	
	
	/// <summary>
	/// Maps a category index to its global element type; indices outside 0 to 5 fall back to
	/// BathroomWallpapers.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{
		if(category == 0)
		{
			return TypeOfDressElement.BathroomMirrors;
		}else if(category == 1)
		{
			return TypeOfDressElement.BathroomToilets;
		}else if(category == 2)
		{
			return TypeOfDressElement.BathroomCarpets;
		}else if(category == 3)
		{
			return TypeOfDressElement.BathroomWallpapers;
		}else if(category == 4)
		{
			return TypeOfDressElement.BathroomTillings;
		}else if(category == 5)
		{
			return TypeOfDressElement.BathroomDoors;
		}else
		{
			return TypeOfDressElement.BathroomWallpapers;
		}
	}
	
	/// <summary>
	/// Collects every element whose unlockAtLvl equals level exactly, with its localisation index,
	/// name size and global type.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> list = new List<LevelElement>();
		
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].unlockAtLvl == level)
				{
					LevelElement el = new LevelElement();
					
					
					el.level = level;
					
					el.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					el.sizeOfName = catArray[i].elements[j].localizationSize;
					
					el.typeOfElement = ReturnGlobalType(i);
					
					list.Add(el);
				}
			}
		}
		
		return list;
	}
}
