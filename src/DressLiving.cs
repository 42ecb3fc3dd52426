/*
 * Keeps the living-room decoration catalogue: categories of elements, each element carrying flags
 * for unlock level, price, purchase, seen, active (chosen) and current (previewed). ViewElement
 * previews one element, either by loading a texture from Resources into its material (floor, wall,
 * rug) or by showing its Object1 and hiding its siblings', and marks it current. SetElement also
 * marks it active, which commits it. OnEnable restores the seen, bought and painting flags from
 * PlayerPrefsX arrays and then the active indices from PlayerPrefs, and SetOnEnd writes the flags
 * back. The Current* queries read the category last passed to ViewElement and its current element.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class DressLiving : MonoBehaviour {

	/// <summary>
	/// categoryType decides how ViewElement applies an element: texture swap for Floor, Wall and
	/// Rug, Object1 toggling for every other type.
	/// </summary>
	[System.Serializable]
	public class Category
	{
		public enum Type
		{
			Rug,
			Floor,
			Wall,
			GameConsole,
			PaintingConsole,
		};
		public string categoryName;
		public Type categoryType;
		[Malee.Reorderable()]
		public ElementList elements;
		
	}

	/// <summary>
	/// Set only by ViewElement; every Current* query and GetCurrentElementName read it.
	/// </summary>
	private int currentCategoryIndex;
	[Space(10)]
	public Category[] catArray;
	/// <summary>
	/// ColorElement and the palette-length getters index this by element index, not by category.
	/// </summary>
	public ColoringPalette[] palette;


	[Serializable]
	public class ElementList : Malee.ReorderableArray<Element>
	{
	}

	[System.Serializable]
	public class Element
	{
		public string elementName;
		public bool usesPainting;
		public bool unlockedWithPainting;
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
		public bool colorable;
		public int currentColorIndex;
		public int localizationIndex;
		public float localizationSize = 1.0f;
	}



	/// <summary>
	/// xTiling and yTiling become the material's mainTextureScale in ViewElement; pathToResource is
	/// not read in this class.
	/// </summary>
	[System.Serializable]
	public class MaterialProps
	{
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}


	[System.Serializable]
	public class ColoringPalette{

		public string name;
		public Color[] list;


	}

	/// <summary>
	/// ViewElement appends the element index to these, so element 3 of a Floor category loads
	/// "MenjanjeSoba/LivingRoom/Floors/3".
	/// </summary>
	private string pathToResourcesFloor = "MenjanjeSoba/LivingRoom/Floors/";
	private string pathToResourcesWall = "MenjanjeSoba/LivingRoom/Wallpapers/";
	private string pathToResourcesCarpet = "MenjanjeSoba/LivingRoom/Carpets/";

	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	public DressUpLocalization dressLocalization;
	public Slajder_i_Kliker slajder;

	/// <summary>
	/// Only flipped from true to false on the first OnApplicationPause call while
	/// ExecuteInThisScene is set.
	/// </summary>
	private bool start = true;

	/// <summary>
	/// When false, OnEnable restores no saved state.
	/// </summary>
	public bool ExecuteInThisScene = true;


	/// <summary>
	/// Sums the per-category unseen counts to drive the badge, then picks a slider position; reads
	/// indexes 0 to 3 directly, so catArray needs at least four categories.
	/// </summary>
	public void SetNewElementsBadgeMainInterface()
	{

		List<int> newElementsCountPerCategory = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int newElementsCountAll = 0;
		for(int i=0; i<newElementsCountPerCategory.Count; i++)
		{
			newElementsCountAll +=newElementsCountPerCategory[i]; 
		}

		// The count text is written even when the badge is hidden.
		if(newElementsCountAll == 0)
		{
			MainDressUpBadge.SetActive(false);
		}
		else
		{
			MainDressUpBadge.SetActive(true);
		}
		newElementsCountBadge.text = newElementsCountAll.ToString();

		// Stays true unless categories 0 to 3 have no unseen elements and some later category
		// does. Only then is the position shifted left by the number of extra categories, e.g.
		// with five categories it becomes 1.5 - 1 = 0.5.
		bool sliderNeeded = true;

		if(newElementsCountPerCategory[0] > 0 ||  newElementsCountPerCategory[1] > 0 || newElementsCountPerCategory[2] > 0  ||  newElementsCountPerCategory[3] > 0)
		{
			sliderNeeded = true;
		}
		else
		{
			for(int i=4; i<newElementsCountPerCategory.Count; i++)
			{
				if(newElementsCountPerCategory[i] > 0)
				{
					sliderNeeded = false;
				}
			}
		}
		if(sliderNeeded)
		{
			if(slajder != null)
				slajder.Zadnja_pozicija(1.5f);
		}
		else
		{
			if(slajder != null)
				slajder.Zadnja_pozicija(1.5f-(newElementsCountPerCategory.Count-4));
		}

	}

	/// <summary>
	/// Returns one count per category, in catArray order. An element counts only when unseen,
	/// reached by the player's level and unlockAtLvl is above 1, so elements unlocked at level 0 or
	/// 1 never count.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		List<int> newElementsNumberPerCategory = new List<int>();

		for(int i=0; i<catArray.Length;i++)
		{
			newElementsNumberPerCategory.Add(0);
		}

		for(int i=0; i<catArray.Length;i++)
		{
			int newElementCount = 0;
			for(int j=0; j<catArray[i].elements.Length; j++)
			{
				if(!catArray[i].elements[j].seen && LevelKontroler.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)
				{
					newElementCount++;
				}

			}
			newElementsNumberPerCategory[i] = newElementCount;
		}

		return newElementsNumberPerCategory;
	}

	/// <summary>
	/// Uses the boolNew flag, which is separate from seen; ViewNextNewElement is what clears it.
	/// </summary>
	public List<int> getNewElements(int categoryIndex)
	{
		List<int> newElements = new List<int>();

		for(int i=0; i<catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].boolNew)
			{
				newElements.Add(i);
			}
		}

		return newElements;
	}

	public List<int> getUnseenElements(int categoryIndex)
	{
		List<int> unseenElements = new List<int>();
		
		for(int i=0; i<catArray[categoryIndex].elements.Length; i++)
		{
			if(!catArray[categoryIndex].elements[i].seen && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
			{
				unseenElements.Add(i);
			}
		}
		
		return unseenElements;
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
	/// ViewElement shows the element and marks it current; SetActiveProp then marks it chosen,
	/// leaving one active element in the category.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex)
	{
		ViewElement(categoryIndex,elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}
	
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for(int i = 0; i<catArray[categoryIndex].elements.Length; i++)
		{
			catArray[categoryIndex].elements[i].active = false;
		}
		
		catArray[categoryIndex].elements[elementIndex].active = true;
	}
	
	/// <summary>
	/// Reapplies each category's active element, undoing previews; current moves back to active and
	/// currentCategoryIndex ends on the last category that has an active element.
	/// </summary>
	public void ResetElements()
	{
		for(int i =0; i<catArray.Length; i++)
		{
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				if(catArray[i].elements[j].active)
				{
					ViewElement(i,j);
				}
			}
		}
	}
	
	/// <summary>
	/// Same as ResetElements but leaves the given category's preview in place.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat)
	{
		for(int i =0; i<catArray.Length; i++)
		{
			if(i != exceptThisCat)
			{
				for(int j = 0; j<catArray[i].elements.Length; j++)
				{
					if(catArray[i].elements[j].active)
					{
						ViewElement(i,j);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Clears current on every element in the category and applies only the one at elementIndex,
	/// then sets its current flag.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		for(int i = 0; i <catArray[categoryIndex].elements.Length; i++)
		{
			if(i == elementIndex)
			{
				if(catArray[categoryIndex].categoryType == Category.Type.Floor || catArray[categoryIndex].categoryType == Category.Type.Wall || catArray[categoryIndex].categoryType == Category.Type.Rug)
				{


					if(catArray[categoryIndex].categoryType == Category.Type.Floor)
					{

						catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesFloor + elementIndex.ToString()) as Texture2D;

    					}

					if(catArray[categoryIndex].categoryType == Category.Type.Wall)
					{
						catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesWall + elementIndex.ToString()) as Texture2D;
					}
					if(catArray[categoryIndex].categoryType == Category.Type.Rug)
					{
						catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCarpet + elementIndex.ToString()) as Texture2D;
					}


					// Tiling comes from materialElements, e.g. xTiling 4 and yTiling 2 repeat the
					// texture four times across and twice down.
					catArray[categoryIndex].elements[elementIndex].mat.mainTextureScale =new Vector2((float)catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, (float)catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);

					// Wall elements also toggle their Object1; Floor and Rug leave Object1
					// untouched.
					if(catArray[categoryIndex].categoryType == Category.Type.Wall)
					{
						for(int j = 0; j <catArray[categoryIndex].elements.Length; j++)
						{
							catArray[categoryIndex].elements[j].Object1.SetActive(false);
						}

						catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true); 
					}
				}
				else
				{
					for(int j = 0; j <catArray[categoryIndex].elements.Length; j++)
					{
						catArray[categoryIndex].elements[j].Object1.SetActive(false);
					}

					catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true); 

				}
				currentCategoryIndex = categoryIndex;
				
				// Unlike the unseen counters, this has no unlockAtLvl > 1 test, so previewing any
				// reached element marks it seen.
				if(!catArray[categoryIndex].elements[i].seen && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
				{
					catArray[categoryIndex].elements[i].seen = true;
				}
				
			}
			
			
			catArray[categoryIndex].elements[i].current = false;
		}
		
		catArray[categoryIndex].elements[elementIndex].current = true;
		
		
		// Lets textures no longer referenced after the swap be freed.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Tints the SpriteRenderer of each child of Object1 with
	/// palette[elementIndex].list[palletteColorIndex]; every child needs a SpriteRenderer. The
	/// index is stored and saved inside the loop, so an Object1 without children changes nothing.
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{

		for(int i=0; i<catArray[categoryIndex].elements[elementIndex].Object1.transform.childCount; i++)
		{
			catArray[categoryIndex].elements[elementIndex].Object1.transform.GetChild(i).GetComponent<SpriteRenderer>().color = palette[(elementIndex)].list[palletteColorIndex];

			setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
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
		
		// The key holds only the element index; SetActiveData and SetActiveDataForCategory write
		// the same keys for category 2.
		PlayerPrefs.SetInt("colorActiveLivingC2E" + elementIndex.ToString(), colorIndex);
	}

	public int getColorPaletteLengthForCurrentElement(int elementIndex)
	{
		return palette[elementIndex].list.Length;
	}

	public int getColorPaletteLengthForNextElement(int categoryIndex)
	{
		return palette[getNextElementIndex(categoryIndex)].list.Length;
	}

	public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{
		return palette[getPreviousElementIndex(categoryIndex)].list.Length;
	}

	/// <summary>
	/// Wraps forward: with four elements and element 3 current, returns 0. When none is current,
	/// getCurrentElementIndex gives 1000, which exceeds the last index and also wraps to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		int nextIndex = getCurrentElementIndex(categoryIndex) + 1;

		if(nextIndex > (catArray[categoryIndex].elements.Length-1))
		{
			nextIndex = 0;
		}
		if(nextIndex < 0)
		{
			nextIndex = catArray[categoryIndex].elements.Length-1;
		}

		return nextIndex;
	}

	/// <summary>
	/// Wraps backward: with four elements and element 0 current, -1 becomes 3. With none current,
	/// 999 exceeds the last index and becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int prevIndex = getCurrentElementIndex(categoryIndex) - 1;
		
		if(prevIndex < 0)
		{
			prevIndex = catArray[categoryIndex].elements.Length-1;
		}
		if(prevIndex > (catArray[categoryIndex].elements.Length-1))
		{
			prevIndex = 0;
		}
		return prevIndex;
	}

	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
		return null;
	}
	
	/// <summary>
	/// Clears boolNew on the first flagged element and previews it, one element per call.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex)
	{
		for(int i=0; i<catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].boolNew)
			{
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex,i);
				return;
			}
		}
	}
	
	/// <summary>
	/// Uses the unseen rule of GetCategoryIndecesAndElementsNumberForUnseenElements; ViewElement
	/// then marks the element seen, so repeated calls step through the unseen ones in order.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex)
	{
		for(int i=0; i<catArray[categoryIndex].elements.Length; i++)
		{
			if(!catArray[categoryIndex].elements[i].seen && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
			{
				ViewElement(categoryIndex,i);
				return;
			}
		}
	}
	
	public void ViewNextElement(int categoryIndex)
	{
		int nextIndex = getCurrentElementIndex(categoryIndex) + 1;
		
		if(nextIndex > (catArray[categoryIndex].elements.Length-1))
		{
			nextIndex = 0;
		}
		if(nextIndex < 0)
		{
			nextIndex = catArray[categoryIndex].elements.Length-1;
		}
		
		ViewElement(categoryIndex,nextIndex);
	}
	
	public void ViewPrevElement(int categoryIndex)
	{
		int prevIndex = getCurrentElementIndex(categoryIndex) - 1;
		
		if(prevIndex < 0)
		{
			prevIndex = catArray[categoryIndex].elements.Length-1;
		}
		if(prevIndex > (catArray[categoryIndex].elements.Length-1))
		{
			prevIndex = 0;
		}
		
		ViewElement(categoryIndex,prevIndex);
	}
	
	/// <summary>
	/// Returns the first element flagged current, or 1000 when none is.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex)
	{
		for(int i=0; i<catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].current)
			{
				return i;
			}
		}
		return 1000;
	}
	
	/// <summary>
	/// Returns the first element flagged active, or 1000 when none is.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex)
	{
		for(int i=0; i<catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].active)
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
	
	public bool IsCurrentElementPaintingLocked()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].usesPainting && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockedWithPainting)
		{
			return true;
		}
		return false;
	}
	
	public bool IsCurrentElementSelected()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// False once the level is reached, and also for premium or priced elements; true only for a
	/// free, non-premium element above the player's level, e.g. unlockAtLvl 5, level 3, price 0.
	/// </summary>
	public bool IsCurrentElementLocked()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
		{
			return false;
		}
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
		{
			return false;
		}
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0)
		{
			return false;
		}
		
		return true;
		
	}
	
	/// <summary>
	/// True only when the level is reached and every gate passes: premium needs fullGame, a price
	/// needs bought, and usesPainting needs unlockedWithPainting. E.g. a reached element priced 50
	/// and not bought returns false.
	/// </summary>
	public bool IsCurrentElementSelect()
	{
		
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
		{
			
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !LevelKontroler.fullGame)
			{
				return false;
			}
			
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
			{
				return false;
			}
			
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].usesPainting && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockedWithPainting)
			{
				return false;
			}
			
			return true;
		}
		
		return false;
	}
	
	public bool IsCurrentElementPremium()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
		{
			return true;
		}
		return false;
	}
	
	public bool IsCurrentElementBuyable()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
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
	/// Writes active indices for categories 0 to 4 and the colour of every category-2 element, so
	/// catArray needs at least five categories.
	/// </summary>
	private void SetActiveData()
	{
		
		PlayerPrefs.SetInt("livingActive0",getActiveElementIndex(0));
		PlayerPrefs.SetInt("livingActive1",getActiveElementIndex(1));
		PlayerPrefs.SetInt("livingActive2",getActiveElementIndex(2));
		PlayerPrefs.SetInt("livingActive3",getActiveElementIndex(3));
		PlayerPrefs.SetInt("livingActive4",getActiveElementIndex(4));
		
		
		int k = 2;
		for(int i = 0; i < catArray[2].elements.Length; i++)
			PlayerPrefs.SetInt("colorActiveLivingC2E" + i, getCurrentColorIndex(k, i));
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Reads one bool array per category under "LivingSeen" plus the category index, passing false
	/// and the category's element count, and copies it into seen.
	/// </summary>
	public void GetNotSeenObj()
	{
		for(int i=0; i<catArray.Length; i++)
		{
			bool[] seen = PlayerPrefsX.GetBoolArray("LivingSeen"+i.ToString(), false, catArray[i].elements.Length);
			for(int j =0; j<catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = seen[j];
			}
		}
	}
	
	/// <summary>
	/// Counterpart of GetNotSeenObj, writing each category's seen flags under the same keys.
	/// </summary>
	public void SetNotSeenObj()
	{
		for(int i=0; i<catArray.Length; i++)
		{
			bool[] temp = new bool[catArray[i].elements.Length];
			for(int j =0; j<catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].seen; 
			}
			PlayerPrefsX.SetBoolArray("LivingSeen"+i.ToString(), temp);
		}
	}
	
	
	/// <summary>
	/// Counterpart of GetBoughtElements, saving bought flags under "boughtLiving" plus the category
	/// index.
	/// </summary>
	private void SetBoughtElements()
	{
		for(int i=0; i<catArray.Length; i++)
		{
			//bought
			bool[] temp = new bool[catArray[i].elements.Length];
			for(int j =0; j<catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].bought; 
			}
			PlayerPrefsX.SetBoolArray("boughtLiving"+i.ToString(), temp);
		}
	}
	
	private void GetBoughtElements()
	{
		for(int i=0; i<catArray.Length; i++)
		{
			bool[] temp = PlayerPrefsX.GetBoolArray("boughtLiving"+i.ToString(),false, catArray[i].elements.Length);
			for(int j=0; j<catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = temp[j];
			}
		}
	}
	
	
	/// <summary>
	/// Saves usesPainting and unlockedWithPainting as two arrays per category.
	/// </summary>
	private void SetIsPaintingElements()
	{
		for(int i=0; i<catArray.Length; i++)
		{
			bool[] temp = new bool[catArray[i].elements.Length];
			for(int j =0; j<catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].usesPainting; 
			}
			bool[] temp2 = new bool[catArray[i].elements.Length];
			for(int j =0; j<catArray[i].elements.Length; j++)
			{
				temp2[j] = catArray[i].elements[j].unlockedWithPainting; 
			}
			PlayerPrefsX.SetBoolArray("paintingLiving"+i.ToString(), temp);
			PlayerPrefsX.SetBoolArray("unlockedWithPaintingLiving"+i.ToString(), temp2);
		}
	}
	
	/// <summary>
	/// usesPainting is restored for every category, but unlockedWithPainting only for category 0;
	/// other categories keep their serialized values.
	/// </summary>
	private void GetIsPaintingElements()
	{
		for(int i=0; i<catArray.Length; i++)
		{
			bool[] temp = PlayerPrefsX.GetBoolArray("paintingLiving"+i.ToString(),false, catArray[i].elements.Length);
			bool[] temp2 = PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving"+i.ToString(),false, catArray[i].elements.Length);
			for(int j=0; j<catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].usesPainting = temp[j];
			}
			
			
			for(int j =0; j<catArray[i].elements.Length; j++)
			{
				if(i==0)
				{
					catArray[i].elements[j].unlockedWithPainting = temp2[j];
				}
			}
			
		}

	}

	/// <summary>
	/// Flags are restored before GetActiveData because its SetElement calls mark elements seen;
	/// loading seen afterwards would overwrite those marks.
	/// </summary>
	void  OnEnable () {

		if(ExecuteInThisScene)
		{
			
			SetElementNames();
			GetNotSeenObj();
			GetBoughtElements();
			// On the first run the serialized painting flags are saved and the marker key is
			// written; later runs read the saved flags. Only the key's presence is checked, not
			// its value.
			if(PlayerPrefs.HasKey("podesioLivingpainting"))
			{
				GetIsPaintingElements();
			}
			else
			{
				SetIsPaintingElements();
				PlayerPrefs.SetString("podesioLivingpainting","aaa");
			}
			
			
			
			GetActiveData();
		}
	}
	/// <summary>
	/// Writes seen, bought and painting flags and flushes PlayerPrefs; active indices are saved by
	/// SetActiveDataForCategory instead.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj();
		SetBoughtElements();
		SetIsPaintingElements();
		
		PlayerPrefs.Save();
	}

	
	
	/// <summary>
	/// Commits the category's current preview as its active element and saves that index; category
	/// 2 also saves the element's colour index. Indexes outside 0 to 4 do nothing.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
		int cat2 = 2;
		
		switch (categoryIndex) {
		case 0:
			PlayerPrefs.SetInt("livingActive0", getCurrentElementIndex(0));
			SetElement(categoryIndex, getCurrentElementIndex(0));
			break;
		case 1:
			PlayerPrefs.SetInt("livingActive1", getCurrentElementIndex(1));
			SetElement(categoryIndex, getCurrentElementIndex(1));
			break;
		case 2:
			PlayerPrefs.SetInt("livingActive2", getCurrentElementIndex(2));
			SetElement(categoryIndex, getCurrentElementIndex(2));
			PlayerPrefs.SetInt("colorActiveLivingC2E" + getCurrentElementIndex(2), getCurrentColorIndex(cat2,getCurrentElementIndex(2)));
			break;
		case 3:
			PlayerPrefs.SetInt("livingActive3", getCurrentElementIndex(3));
			SetElement(categoryIndex, getCurrentElementIndex(3));
			break;
		case 4:
			PlayerPrefs.SetInt("livingActive4", getCurrentElementIndex(4));
			SetElement(categoryIndex, getCurrentElementIndex(4));
			break;
		}
	}


	/// <summary>
	/// Uses each saved index, falling back to the category's current active element when no key
	/// exists; categories are applied 0 to 4, so currentCategoryIndex ends at 4.
	/// </summary>
	public void GetActiveData()
	{
		//wallpapers
		SetElement(0,PlayerPrefs.GetInt("livingActive0", getActiveElementIndex(0)));
		
		//floors
		SetElement(1,PlayerPrefs.GetInt("livingActive1", getActiveElementIndex(1)));
		
		//rugs
		SetElement(2,PlayerPrefs.GetInt("livingActive2", getActiveElementIndex(2)));
		
		
		//consoles
		SetElement(3,PlayerPrefs.GetInt("livingActive3", getActiveElementIndex(3)));
		
		
		//easel
		SetElement(4,PlayerPrefs.GetInt("livingActive4", getActiveElementIndex(4)));
		
	}

	/// <summary>
	/// Only clears start on the first pause event while ExecuteInThisScene is set.
	/// </summary>
	void  OnApplicationPause ( bool paused  ){
		
		if(ExecuteInThisScene)
		{
			if(start)
			{
				start = !start;
			}
		}
		
		
	}

	public void ChangeLanguage(string[] items, float[] size)
	{
	}
	
	public void SetElementNames()
	{
		if(ExecuteInThisScene)
		{
		}	
	}

	/// <summary>
	/// Maps category indexes 0 to 4 to their TypeOfDressElement; any other index falls back to
	/// LivingWallpapers.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{
		if(category == 0)
			return TypeOfDressElement.LivingWallpapers;

		if(category == 1)
			return TypeOfDressElement.LivingFloors;

		if(category == 2)
			return TypeOfDressElement.LivingCarpets;

		if(category == 3)
			return TypeOfDressElement.LivingGameConsoles;

		if(category == 4)
			return TypeOfDressElement.LivingPEasel;

		return TypeOfDressElement.LivingWallpapers;
	}

	/// <summary>
	/// Collects one LevelElement per element whose unlockAtLvl equals level exactly, across all
	/// categories in category then element order, carrying its localization index and size.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> tempList = new List<LevelElement>();

		for(int i = 0; i < catArray.Length; i++)
		{
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				if(catArray[i].elements[j].unlockAtLvl == level)
				{
					LevelElement temp = new LevelElement();
					temp.level = level;
					temp.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					temp.sizeOfName = catArray[i].elements[j].localizationSize;
					temp.typeOfElement = ReturnGlobalType(i);

					tempList.Add(temp);
				}

			}
		}

		return tempList;

	}

}
