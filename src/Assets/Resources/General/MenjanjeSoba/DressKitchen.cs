/*
 * Keeps the kitchen customization catalogue: each category holds elements with unlock level,
 * price, premium, bought, seen and active state, and shows one at a time by swapping Resources
 * textures onto a shared material or toggling a scene object. ViewElement is the central step. It
 * marks the previewed element as current and seen. SetElement also marks it active, and the
 * navigation, query and save helpers all read those flags. OnEnable restores seen, bought, active
 * and wallpaper colour state from PlayerPrefs and PlayerPrefsX. SetOnEnd and SetActiveData write
 * it back under fixed per-category keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Malee;
using System.Collections.Generic;

public class DressKitchen : MonoBehaviour {

	[System.Serializable]
	public class ElementList : ReorderableArray<Element>{}

	[System.Serializable]
	public class Element
	{
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool seen;
		public bool boolNew;
		public bool active;
		public bool current;
		public bool premium;
		public int unlockAtLvl;
		public int price;
		public bool materialChange;
		public Material mat;
		public MaterialProps materialElements;
		public bool simpleObjects;
		public GameObject Object1;
		public GameObject Object2;

		public bool colorable;
		public int currentColorIndex;
		public int localizationIndex;
		public float localizationSize = 1f;
	}

	[System.Serializable]
	public class Category
	{
		public enum Type {
			Fridge,
			Window,
			Floor,
			Wall,
			Table,
			KElements
		};
		public string categoryName;
		public Type categoryType;
		[Reorderable]
		public ElementList elements;
		public bool colorableSimple;
		public int paletteIndex;
	}
	/// <summary>
	/// Written only by ViewElement. It is the category that every GetCurrent/IsCurrent helper
	/// reads.
	/// </summary>
	int currentCategoryIndex;
	[Space(10)]public Category[] catArray;
	/// <summary>
	/// Indexed by element index, not by category. Entry n holds the colours for wall element n, so
	/// it needs at least as many entries as the wallpaper category has elements.
	/// </summary>
	public ColoringPalette[] palette;
	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	public DressUpLocalization dressLocalization;
	/// <summary>
	/// ViewElement appends the element index to these folders, so element 3 of a Floor category
	/// loads "MenjanjeSoba/Floors/3".
	/// </summary>
	string pathToResourcesFloor = "MenjanjeSoba/Floors/";
	string pathToResourcesTable = "MenjanjeSoba/Kuhinja/KitchenTables/";
	string pathToResourcesWall = "MenjanjeSoba/ZajednickiPaterniZid/";
	public Slajder_i_Kliker slajder;
	[System.Serializable]
	public class MaterialProps{
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}

	[System.Serializable]
	public class ColoringPalette
	{
		public string name;
		public Color[] list;
	}


	/// <summary>
	/// Sums the per-category unseen counts into the badge text and hides the badge at zero, then
	/// picks a slider position. The indexing of list[0] to list[3] needs at least four categories.
	/// </summary>
	public void SetNewElementsBadgeMainInterface(){
		List<int> list = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int numberOfNewElementsOnThisLevel = 0;
		for (int i = 0; i < list.Count; ++i) {
			numberOfNewElementsOnThisLevel += list[i];
		}
		if (numberOfNewElementsOnThisLevel == 0) {
			MainDressUpBadge.SetActive(false);
		} else {
			MainDressUpBadge.SetActive(true);
		}
		newElementsCountBadge.text = numberOfNewElementsOnThisLevel.ToString();

		// The flag stays true if any of the first four categories has unseen items, or if no
		// category has any. It becomes false only when unseen items exist solely in category 4 or
		// later.
		bool shouldShowBadge = true;
		if (list [0] > 0 || list [1] > 0 || list [2] > 0 || list [3] > 0) {
			shouldShowBadge = true;
		} else {
			for (int i = 4; i < list.Count; ++i) {
				if (list [i] > 0) {
					shouldShowBadge = false;
				}
			}
		}

		if (shouldShowBadge) {
			if (slajder != null) {
				slajder.Zadnja_pozicija (1.5f);
			}
		} else {
			if (slajder != null) {
				// The offset shrinks by one per category beyond four. For example, six categories
				// give 1.5 - 2 = -0.5.
				slajder.Zadnja_pozicija (1.5f - (list.Count-4));
			}
		}
	}

	/// <summary>
	/// Gates OnEnable's name step, SetOnEnd's saving and OnApplicationPause.
	/// </summary>
	public bool ExecuteInThisScene = true;
	/// <summary>
	/// Returns one count per category, in catArray order, so index n is category n.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements(){
		List<int> categoryIndeces = new List<int>(); 
		for (int i = 0; i < catArray.Length; ++i) {
			categoryIndeces.Add (0);
		}
		for (int cat = 0; cat < catArray.Length; ++cat) {
			int unseenCount = 0;
			for (int obj = 0; obj < catArray[cat].elements.Length; ++obj) {
				// An element counts as unseen only when the player has reached its level and that
				// level is above 1. An element unlocked at level 1 never counts, even if it was
				// never viewed.
				if (catArray[cat].elements[obj].seen == false && LevelKontroler.level >= catArray[cat].elements[obj].unlockAtLvl && catArray[cat].elements[obj].unlockAtLvl > 1) {
					unseenCount++;
				}
			}
			categoryIndeces [cat] = unseenCount;
		}
		return categoryIndeces;
	}

	/// <summary>
	/// Returns the element indices whose boolNew flag is set. ViewNextNewElement clears that flag
	/// one element at a time.
	/// </summary>
	public List<int> getNewElements(int categoryIndex){
		List<int> newElements = new List<int>();
		for (int i = 0; i < catArray [categoryIndex].elements.Length; ++i) {
			if (catArray [categoryIndex].elements [i].boolNew) {
				newElements.Add (i);
			}
		}
		return newElements;
	}


	/// <summary>
	/// Uses the same unseen test as the counting method but returns the indices. With level 5,
	/// elements at unlockAtLvl 3 and 7 give only the first.
	/// </summary>
	public List<int>  getUnseenElements(int categoryIndex){
		List<int> unseenElements = new List<int>();
		for (int i = 0; i < catArray [categoryIndex].elements.Length; ++i) {
			if (catArray[categoryIndex].elements[i].seen == false && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl  > 1) {
				unseenElements.Add (i);
			}
		}
		return unseenElements;
	}


	public int getElementPrice(int categoryIndex,int elementIndex){
		return catArray [categoryIndex].elements [elementIndex].price;
	}

	public void UnlockElement(int categoryIndex, int elementIndex)
	{
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}

	/// <summary>
	/// Previews the element, which makes it current, then applies it, which makes it active. This
	/// is the path used when restoring saved choices.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex){
		ViewElement(categoryIndex, elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}

	/// <summary>
	/// Keeps exactly one active element per category by clearing every flag before setting the
	/// chosen one.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex){
		for(int i = 0; i < catArray[categoryIndex].elements.Length; ++i)
		{
			catArray[categoryIndex].elements[i].active = false;
		}
		catArray[categoryIndex].elements[elementIndex].active = true;
	}

	/// <summary>
	/// Re-shows the active element of every category. This discards unapplied previews, because
	/// ViewElement moves current back to the active one.
	/// </summary>
	public void ResetElements(){
		for (int i =0; i < catArray.Length ; ++i) {
			for(int j = 0; j < catArray[i].elements.Length; ++j)
			{
				if(catArray[i].elements[j].active){
					ViewElement(i,j);
				}
			}
		}
	}

	/// <summary>
	/// Same as ResetElements but leaves the given category's preview untouched.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat){
		for (int i =0; i < catArray.Length ; ++i) {
			if(i != exceptThisCat)
			{
				for(int j = 0; j < catArray[i].elements.Length; ++j)
				{
					if(catArray[i].elements[j].active){
						ViewElement(i,j);
					}
				}
			}
		}
	}

	/// <summary>
	/// The loop both applies the visual for elementIndex and clears current on every element. After
	/// it, current is set on the chosen one alone. An out-of-range elementIndex skips the visual
	/// but still fails at the final current assignment.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length; ++i)
		{
			if( i == elementIndex)
			{
				// Texture-based categories share one material per element. The texture is reloaded
				// from Resources on each view rather than kept in memory.
				if(catArray[categoryIndex].categoryType == Category.Type.Floor || catArray[categoryIndex].categoryType == Category.Type.Wall || catArray[categoryIndex].categoryType == Category.Type.Table)
				{
					if(catArray[categoryIndex].categoryType == Category.Type.Floor)
						catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesFloor + elementIndex.ToString()) as Texture2D;
					if(catArray[categoryIndex].categoryType == Category.Type.Wall){
						catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesWall + elementIndex.ToString()) as Texture2D;
						// A non-colorable wallpaper is reset to white so that a tint left on its
						// material from an earlier colorable view does not carry over.
						if (catArray [categoryIndex].elements [elementIndex].colorable) {
							ColorElement (categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex,elementIndex));
						}else {
							ColorElementToWhite (categoryIndex, elementIndex);
						}

					}
					if(catArray[categoryIndex].categoryType == Category.Type.Table)
						catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesTable + elementIndex.ToString()) as Texture2D;
					// Tiling is applied to every texture-based type, including Floor and Table,
					// whose materials are not coloured.
					catArray[categoryIndex].elements[elementIndex].mat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
				}
				else
				{
					// Only one element's object is visible at a time. All are hidden first, then
					// the chosen one is shown.
					for(int j = 0; j < catArray[categoryIndex].elements.Length; ++j)
					{
						catArray[categoryIndex].elements[j].Object1.SetActive(false);
					}
					catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
				}
				currentCategoryIndex = categoryIndex;
				// Unlike the unseen counters, this has no unlockAtLvl > 1 test, so level-1 items
				// are also marked seen when viewed.
				if (catArray [categoryIndex].elements [i].seen == false && LevelKontroler.level >= catArray [categoryIndex].elements [i].unlockAtLvl) {
					catArray [categoryIndex].elements [i].seen = true;
				}
			}
			catArray[categoryIndex].elements[i].current = false;
		}
		catArray[categoryIndex].elements[elementIndex].current = true;

		// Lets Unity free textures that the previous view loaded and that are no longer referenced
		// by any material.
		Resources.UnloadUnusedAssets();

	}


	/// <summary>
	/// Tints the element's material from the palette entry of the same element index and records
	/// the choice, which also writes it to PlayerPrefs immediately.
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
		catArray [categoryIndex].elements [elementIndex].mat.color = palette [elementIndex].list [palletteColorIndex];
		setCurrentColorIndex (categoryIndex, elementIndex, palletteColorIndex);
	}

	public void ColorElementToWhite(int categoryIndex, int elementIndex)
	{
		catArray [categoryIndex].elements [elementIndex].mat.color = Color.white;
	}

	public int getCurrentColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].currentColorIndex;
	}

	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray [categoryIndex].elements [elementIndex].currentColorIndex = colorIndex;
		// The key is "colorActiveKichenWallpaper" plus the element index, which is the same key
		// SetActiveData and GetActiveData use.
		PlayerPrefs.SetInt("colorActiveKichenWallpaper" + elementIndex.ToString(), colorIndex);
	}


	public int getColorPaletteLengthForCurrentElement(int elementIndex)
	{
		return palette[elementIndex].list.Length;

	}

	/// <summary>
	/// Both neighbour variants depend on getCurrentElementIndex, so they reflect the previewed
	/// element, not the active one.
	/// </summary>
	public int getColorPaletteLengthForNextElement(int categoryIndex)
	{
		return palette[getNextElementIndex(categoryIndex)].list.Length;

	}

	public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{
		return palette[getPreviousElementIndex(categoryIndex)].list.Length;

	}

	/// <summary>
	/// Returns a copy of the palette colours only for a colorable element of a Wall category. Any
	/// other element yields null.
	/// </summary>
	public Color[] getColorsForElement(int categoryIndex, int elementIndex){
		if (catArray [categoryIndex].categoryType == Category.Type.Wall && catArray [categoryIndex].elements [elementIndex].colorable) {
			Color[] colors = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
			for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); ++i) {
				colors [i] = palette [elementIndex].list [i];
			}
			return colors;
		}
		return null;
	}


	/// <summary>
	/// Like the other current-element queries, this needs a current element in the current
	/// category. Otherwise the 1000 sentinel indexes past the array.
	/// </summary>
	public bool ReturnIsColorableElement()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
	}

	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}

	/// <summary>
	/// Views only the first element still flagged new and clears that flag, so repeated calls walk
	/// through new elements in index order.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex){
		for(int i = 0; i < catArray[categoryIndex].elements.Length; ++i)
		{
			if(catArray[categoryIndex].elements[i].boolNew == true)
			{
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex, i);
				return;
			}
		}
	}

	/// <summary>
	/// Wraps around at the end. With 5 elements and current 4, the result is 5, which exceeds 4 and
	/// becomes 0. If no element is current, 1001 also wraps to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex){
		int currentIndex = getCurrentElementIndex(categoryIndex) + 1;
		if(currentIndex > catArray[categoryIndex].elements.Length -1)
		{
			currentIndex = 0;
		}
		if (currentIndex < 0) {
			currentIndex = catArray [categoryIndex].elements.Length-1;
		}
		return currentIndex;
	}

	/// <summary>
	/// With current 0, the result is -1, which wraps to the last index. With no current element,
	/// 999 exceeds the last index and becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex){
		int currentIndex = getCurrentElementIndex(categoryIndex) - 1;
		if(currentIndex < 0)
		{
			currentIndex = catArray[categoryIndex].elements.Length -1;
		}
		if (currentIndex > catArray [categoryIndex].elements.Length-1) {
			currentIndex = 0;
		}
		return currentIndex;

	}

	/// <summary>
	/// Shows the first element passing the unseen test. Since viewing marks it seen, the next call
	/// moves on to the following one.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex){
		for(int i = 0; i < catArray[categoryIndex].elements.Length; ++i)
		{
			if (catArray [categoryIndex].elements [i].seen == false && LevelKontroler.level >= catArray [categoryIndex].elements [i].unlockAtLvl &&catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
				ViewElement (categoryIndex, i);
				return;
			}
			}
	}

	public void ViewNextElement(int categoryIndex)
	{
		int currentIndex = getCurrentElementIndex(categoryIndex) + 1;
		if(currentIndex > catArray[categoryIndex].elements.Length -1)
		{
			currentIndex = 0;
		}
		if (currentIndex < 0) {
			currentIndex = catArray [categoryIndex].elements.Length-1;
		}
		ViewElement(categoryIndex, currentIndex);
	}

	public void ViewPrevElement(int categoryIndex)
	{
		int currentIndex = getCurrentElementIndex(categoryIndex) - 1;
		if(currentIndex < 0)
		{
			currentIndex = catArray[categoryIndex].elements.Length -1;
		}
		if (currentIndex > catArray [categoryIndex].elements.Length -1) {
			currentIndex = 0;
		}
		ViewElement(categoryIndex, currentIndex);
	}

	/// <summary>
	/// Returns the first element flagged current. 1000 is returned when none is, and callers that
	/// index with it will go out of range.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length; ++i)
		{
			if(catArray[categoryIndex].elements[i].current )
			{
				return i;
			}
		}
		return 1000;
	}

	/// <summary>
	/// Returns the applied element, with the same 1000 sentinel when none is active.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length; ++i)
		{
			if(catArray[categoryIndex].elements[i].active )
			{
				return i;
			}
		}
		return 1000;
	}

	/// <summary>
	/// Saves the previewed element of categories 0 to 4 as the active choice and applies it. Any
	/// other index does nothing. For example, passing 3 while element 2 is current stores 2 under
	/// "kitchenActive3".
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
		int paletteIndex = 3;

		switch (categoryIndex) {
		case 0:
			PlayerPrefs.SetInt ("kitchenActive0", getCurrentElementIndex (0));
			SetElement (categoryIndex, getCurrentElementIndex (0));
			break;
		case 1:
			PlayerPrefs.SetInt ("kitchenActive1", getCurrentElementIndex (1));
			SetElement (categoryIndex, getCurrentElementIndex (1));
			break;
		case 2:
			PlayerPrefs.SetInt ("kitchenActive2", getCurrentElementIndex (2));
			SetElement (categoryIndex, getCurrentElementIndex (2));
			break;
		case 3:
			PlayerPrefs.SetInt ("kitchenActive3", getCurrentElementIndex (3));
			SetElement (categoryIndex, getCurrentElementIndex (3));
			// Category 3 is the wallpaper category. Its current element's colour is saved
			// alongside the choice.
			PlayerPrefs.SetInt ("colorActiveKichenWallpaper" + (getCurrentElementIndex (paletteIndex)).ToString (), getCurrentColorIndex (paletteIndex, getCurrentElementIndex (paletteIndex)));
			break;
		case 4:
			PlayerPrefs.SetInt ("kitchenActive4", getCurrentElementIndex (4));
			SetElement (categoryIndex, getCurrentElementIndex (4));
			break;
		}

	}

	public string GetElementName(int categoryIndex, int elementIndex)
	{
		return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
	}

	public string GetCurrentElementName()
	{
		return dressLocalization.VratiMiTekstBezEntera (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].localizationIndex);
	}

	public bool IsCurrentElementSelected()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active) return true;
		return false;
	}

	/// <summary>
	/// Returns false as soon as the level is reached, the item is premium, or it has a price. It is
	/// locked only when the player is below its level and it is a free, non-premium item.
	/// </summary>
	public bool IsCurrentElementLocked()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level) return false;
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium) return false;
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0) return false;
		return true;
	}

	/// <summary>
	/// Selectable only after the unlock level is reached. A premium item also needs the full game,
	/// and a priced item must already be bought.
	/// </summary>
	public bool IsCurrentElementSelect()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !LevelKontroler.fullGame) return false;
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) return false;
			return true;
		}
		return false;
	}

	public bool IsCurrentElementPremium()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium) return true;
		return false;
	}

	public bool IsCurrentElementBuyable()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) return true;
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
	/// Writes the active index of categories 0 to 4 and every wallpaper colour, then flushes with
	/// Save. With no active element in a category, 1000 is stored.
	/// </summary>
	void SetActiveData()
	{
		PlayerPrefs.SetInt("kitchenActive0", getActiveElementIndex(0));
		PlayerPrefs.SetInt("kitchenActive1", getActiveElementIndex(1));
		PlayerPrefs.SetInt("kitchenActive2", getActiveElementIndex(2));
		PlayerPrefs.SetInt("kitchenActive3", getActiveElementIndex(3));
		PlayerPrefs.SetInt("kitchenActive4", getActiveElementIndex(4));

		int paletteIndex = 3;
		// Saves colours for every wallpaper element, not only the active one, so each keeps its
		// own tint.
		for (int i = 0; i < catArray[paletteIndex].elements.Length; ++i) {
			PlayerPrefs.SetInt ("colorActiveKichenWallpaper" + i.ToString (), getCurrentColorIndex (paletteIndex, i));
		}

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Restores seen flags from one PlayerPrefsX bool array per category, keyed "KitchenSeen" plus
	/// the category index. The last two arguments are passed as a false default and the category's
	/// element count.
	/// </summary>
	public void GetNotSeenObj(){
		for (int i = 0; i < catArray.Length; ++i) {
			bool[] unseenElements = PlayerPrefsX.GetBoolArray ("KitchenSeen" + i.ToString (),false,catArray [i].elements.Length);
			for (int j = 0; j < catArray [i].elements.Length; ++j) {
				catArray [i].elements [j].seen = unseenElements [j];
			}
		}
	}

	/// <summary>
	/// Reverse of GetNotSeenObj. Element order must match between save and load, because flags are
	/// stored by position.
	/// </summary>
	public void SetNotSeenObj(){
		for (int i = 0; i < catArray.Length; ++i) {
			bool[] unseenElements = new bool[catArray [i].elements.Length];
			for (int j = 0; j < catArray [i].elements.Length; ++j) {
				unseenElements[j] = catArray [i].elements [j].seen;
			}
			PlayerPrefsX.SetBoolArray ("KitchenSeen" + i.ToString (), unseenElements);
		}
	}

	/// <summary>
	/// Stores bought flags per category under "boughtKitchen" plus the index. SetOnEnd triggers it,
	/// and GetBoughtElements is its counterpart.
	/// </summary>
	void SetBoughtElements(){
		for (int i = 0; i < catArray.Length; ++i) {
			bool[] unseenElements = new bool[catArray [i].elements.Length];
			for (int j = 0; j < catArray [i].elements.Length; ++j) {
				unseenElements[j] = catArray [i].elements [j].bought;
			}
			PlayerPrefsX.SetBoolArray ("boughtKitchen" + i.ToString (), unseenElements);
		}
	}

	void GetBoughtElements(){
		for (int i = 0; i < catArray.Length; ++i) {
			bool[] unseenElements = PlayerPrefsX.GetBoolArray ("boughtKitchen" + i.ToString (),false,catArray [i].elements.Length);
			for (int j = 0; j < catArray [i].elements.Length; ++j) {
				catArray [i].elements [j].bought = unseenElements [j];
			}
		}
	}
		
	/// <summary>
	/// Loads seen and bought state before GetActiveData, which then views and applies the saved
	/// elements.
	/// </summary>
	void OnEnable()
	{
		SetElementNames ();
		GetNotSeenObj ();
		GetBoughtElements ();
		GetActiveData();

	}
	/// <summary>
	/// Writes seen and bought flags and flushes PlayerPrefs. Active choices and colours are saved
	/// separately by SetActiveData.
	/// </summary>
	public void SetOnEnd(){
		if (ExecuteInThisScene) {
			SetNotSeenObj ();
			SetBoughtElements ();
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Colours are restored before the elements are set. SetElement on category 3 then re-applies
	/// the colour, or white, for the chosen wallpaper.
	/// </summary>
	public void GetActiveData()
	{
		int paletteIndex = 3;
		// Calling setCurrentColorIndex here writes the loaded value straight back to the same
		// PlayerPrefs key. A missing key gives colour index 0.
		for (int i = 0; i < catArray[paletteIndex].elements.Length; ++i) {
			setCurrentColorIndex (paletteIndex, i, PlayerPrefs.GetInt ("colorActiveKichenWallpaper" + i.ToString (), 0));
			ColorElement (paletteIndex, i, getCurrentColorIndex (paletteIndex, i));
		}

		// If no choice was saved, the default is the element already flagged active in the
		// inspector, and SetElement re-applies it.
		SetElement(0, PlayerPrefs.GetInt("kitchenActive0", getActiveElementIndex(0)));
		SetElement(1, PlayerPrefs.GetInt("kitchenActive1", getActiveElementIndex(1)));
		SetElement(2, PlayerPrefs.GetInt("kitchenActive2", getActiveElementIndex(2)));
		SetElement(3, PlayerPrefs.GetInt("kitchenActive3", getActiveElementIndex(3)));
		SetElement(4, PlayerPrefs.GetInt("kitchenActive4", getActiveElementIndex(4)));
	}

	/// <summary>
	/// Starts true and is cleared on the first pause callback when ExecuteInThisScene is set. No
	/// other code here reads it.
	/// </summary>
	bool start = true;
	void OnApplicationPause(bool paused)
	{
		if (ExecuteInThisScene) {
			if (!paused || start) {
				if (start) 
					start = !start;
			}
		}
	}

	void Awake () {
	}

	/// <summary>
	/// Permutes the elements of categories 0, 1 and 5 by fixed index tables. A temporary list holds
	/// the reordered elements so that reads see the original order before any slot is overwritten.
	/// </summary>
	void ReorderElements()
	{

		int[] kitchenTablesOrder = new int[]{6,1,2,3,9,5,4,0,8,7};
		List<Element> kitchenTables = new List<Element>();
		for(int i = 0; i < catArray[0].elements.Length; ++i)		
		{
			kitchenTables.Add(catArray[0].elements[kitchenTablesOrder[i]]);
		}
		// The first loop runs to the element count and the second to the table length. Together
		// they require each of these categories to have exactly ten elements.
		for(int i = 0; i < kitchenTablesOrder.Length; ++i)
		{
			catArray[0].elements[i] = kitchenTables[i];
		}


		int[] kitchenFridgesOrder = new int[]{7,1,2,3,4,5,6,0,8,9};
		List<Element> kitchenFridges = new List<Element>();
		for(int i = 0; i < catArray[1].elements.Length; ++i)		
		{
			kitchenFridges.Add(catArray[1].elements[kitchenFridgesOrder[i]]);
		}
		for(int i = 0; i < kitchenFridgesOrder.Length; ++i)
		{
			catArray[1].elements[i] = kitchenFridges[i];
		}

		int[] kitchenPipsOrder = new int[]{9,2,3,6,7,8,4,5,1,0};
		List<Element> kitchenPips = new List<Element>();
		for(int i = 0; i < catArray[5].elements.Length; ++i)		
		{
			kitchenPips.Add(catArray[5].elements[kitchenPipsOrder[i]]);
		}
		for(int i = 0; i < kitchenPipsOrder.Length; ++i)
		{
			catArray[5].elements[i] = kitchenPips[i];
		}
	}




	public void ChangeLanguage(string[] items,float[] size)
	{
	}

	public void SetElementNames(){
		if (ExecuteInThisScene) {
		}
	}
	/// <summary>
	/// The mapping is by array position. Indices 0 to 4 each get a fixed type, and any other index
	/// falls back to KitchenWallpapers.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{
		if (category == 0) {
			return TypeOfDressElement.KitchenFridges;
		}
		if (category == 1) {
			return TypeOfDressElement.KitchenDesks;
		}
		if (category == 2) {
			return TypeOfDressElement.KitchenWindows;
		}
		if (category == 3) {
			return TypeOfDressElement.KitchenWallpapers;
		}
		if (category == 4) {
			return TypeOfDressElement.KitchenTablecloth;
		}
		return TypeOfDressElement.KitchenWallpapers;
	}

	/// <summary>
	/// Collects elements whose unlock level equals the given level exactly, across all categories.
	/// Each carries its localization index, name size and global type.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> levelEl = new List<LevelElement> ();
		for (int i = 0; i < catArray.Length; ++i) {
			for (int j = 0; j < catArray [i].elements.Length; ++j) {
				if (catArray [i].elements [j].unlockAtLvl == level) {
					LevelElement levelElement = new LevelElement ();
					levelElement.level = level;
					levelElement.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					levelElement.sizeOfName = catArray[i].elements[j].localizationSize;
					levelElement.typeOfElement = ReturnGlobalType(i);
					levelEl.Add (levelElement);
				}
			}
		}
		return levelEl;
	}
}
