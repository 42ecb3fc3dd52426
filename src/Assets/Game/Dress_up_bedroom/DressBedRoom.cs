/*
 * Runs a bedroom dress-up screen whose inspector-built categories of elements are previewed,
 * committed, coloured and saved to PlayerPrefs. ViewElement previews an element by swapping the
 * texture of a shared wallpaper or sheets material loaded from Resources, or by showing that
 * element's own GameObject, and marks it as current; SetElement also marks it as active. Colour
 * choices for closet element 0 and for every wall and sheets element go through the palette array
 * and are stored per category and element. OnEnable restores seen flags, bought flags, colours and
 * active choices in that order, and SetOnEnd writes the seen and bought flags back. The badge and
 * counter methods count elements that are not yet seen but already unlocked by
 * LevelKontroler.level.
 */
using System.Collections.Generic;
using UnityEngine;
using Malee;

public class DressBedRoom : MonoBehaviour
{
    #region input data
    /// <summary>
    /// One inspector-configured group of interchangeable elements. Its categoryType decides whether
    /// ViewElement retextures a shared material (Wall, SheetsAndPillow) or toggles each element's
    /// Object1 (every other type).
    /// </summary>
    [System.Serializable]
    public class Category
    {
        public enum Type
        {
            Bed,
            Lamp,
            Decoration,
            Closets,
            Wall,
            SheetsAndPillow
        };
        public string categoryName;
        public Type categoryType;

        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }

    [System.Serializable]
    public class ElementList : ReorderableArray<Element> { }

    /// <summary>
    /// Per-element configuration plus runtime flags. The flags are read and written by index, so an
    /// element's position in its category's list is its identity for saving and for texture
    /// loading.
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string elementName;
        public bool unlocked;
        public bool bought;
        /// <summary>
        /// Set by ViewElement once the player level has reached unlockAtLvl, and saved per category
        /// under the key BedroomSeen plus the category index.
        /// </summary>
        public bool seen;
        /// <summary>
        /// Read only by getNewElements and ViewNextNewElement. ViewNextNewElement clears it when it
        /// shows the element.
        /// </summary>
        public bool boolNew;
        /// <summary>
        /// The committed choice. SetActiveProp keeps at most one element per category active, and
        /// ResetElements re-views the active ones to undo previews.
        /// </summary>
        public bool active;
        /// <summary>
        /// The previewed element. ViewElement clears this flag on every element of the category and
        /// sets it on one, and getCurrentElementIndex searches for it.
        /// </summary>
        public bool current;
        public bool premium;
        /// <summary>
        /// Compared with LevelKontroler.level. Elements with a value of 1 or less are never counted
        /// as unseen by the counter methods.
        /// </summary>
        public int unlockAtLvl;
        public int price;

        //Material change
        public bool materialChange;
        public Material mat;
        /// <summary>
        /// Tiling and path data. ViewElement uses only xTiling and yTiling, as the texture scale of
        /// the shared material.
        /// </summary>
        public MaterialProps materialElements;

        //simpleGameobjects
        public bool simpleObjects;
        public GameObject Object1;
        public GameObject Object2;

        public bool colorable;
        /// <summary>
        /// Palette slot last chosen. setCurrentColorIndex mirrors it to PlayerPrefs, and
        /// GetActiveData reloads it.
        /// </summary>
        public int currentColorIndex;
        public int localizationIndex;
        public float localizationSize = 1F;
    }

    [System.Serializable]
    public class MaterialProps
    {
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

    #endregion

    #region state variables

    /// <summary>
    /// Category of the last ViewElement call. The getCurrent... and IsCurrent... methods pair it
    /// with the element flagged current.
    /// </summary>
    int currentCategoryIndex;

    public Material wallpaperMat;
    public Material sheetsAndPillowsMat;

    /// <summary>
    /// The index order is fixed by the rest of the class: 0 beds, 1 lamps, 2 wall decors, 3
    /// closets, 4 wallpapers, 5 sheets. Persistence keys, ReturnGlobalType and the colour code all
    /// hardcode these indices.
    /// </summary>
    [Space(10)]
    public Category[] catArray;

    /// <summary>
    /// Indexed by element index, not by category, for wall and sheets colouring. Entry 20 is
    /// reserved for closet element 0.
    /// </summary>
    public ColoringPalette[] palette;

    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;

    public DressUpLocalization dressLocalization;

    public Slajder_i_Kliker slajder;

    /// <summary>
    /// Resources folder prefixes. ViewElement appends the element index, so element 3 loads the
    /// asset named "3" under the prefix.
    /// </summary>
    string pathToResourcesWall = "MenjanjeSoba/ZajednickiPaterniZid/";
    string pathToResourcesSheets = "MenjanjeSoba/Spavaca/Posteljina/";

    /// <summary>
    /// Gates the restore work in OnEnable, the SetElementNames body and OnApplicationPause, so the
    /// same component can sit in a scene without touching saved state.
    /// </summary>
    public bool ExecuteInThisScene = true;
    #endregion

    #region public API

    /// <summary>
    /// Sums the unseen counts of all categories into the main badge, which is hidden at zero. It
    /// then positions the slider: if any of categories 0–3 has unseen items it uses 1.5. Otherwise,
    /// if a later category has some, it uses 1.5 minus the number of categories after the fourth;
    /// with six categories that is 1.5 − 2 = −0.5. This needs at least four categories.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        List<int> unseenList = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int count = 0;
        for (int i = 0; i < unseenList.Count; i++)
        {
            count += unseenList[i];
        }

        if (count == 0)
            MainDressUpBadge.SetActive(false);
        else
            MainDressUpBadge.SetActive(true);

        newElementsCountBadge.text = count + "";

        // Stays true unless the first four categories are empty and some category from index 4
        // onward has unseen items.
        bool stay = true;
        if (unseenList[0] > 0 || unseenList[1] > 0 || unseenList[2] > 0 || unseenList[3] > 0)
        {
            stay = true;
        }
        else
        {
            for (int i = 4; i < unseenList.Count; i++)
            {
                if (unseenList[i] > 0)
                {
                    stay = false;
                }
            }
        }

        if (stay)
        {
            if (slajder != null)
                slajder.Zadnja_pozicija(1.5F);
        }
        else
        {
            if (slajder != null)
                slajder.Zadnja_pozicija(1.5F - (unseenList.Count - 4));
        }
    }

    //zuti brojacic u kategorijama
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        // Builds one zero slot per category first, so the result is index-aligned with catArray
        // even for categories with no elements.
        List<int> lista = new List<int>();
        for (int i = 0; i < catArray.Length; i++)
        {
            lista.Add(0);
        }
        for (int i = 0; i < catArray.Length; i++)
        {
            int count = 0;
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                // Counts an element when it is unseen, already reachable at the current level, and
                // gated above level 1. Example: at level 5, unseen elements with unlockAtLvl 1, 3
                // and 7 count only the one at 3.
                if (!catArray[i].elements[j].seen && LevelKontroler.level >= catArray[i].elements[j].unlockAtLvl
                    && catArray[i].elements[j].unlockAtLvl > 1)
                    count++;
            }
            lista[i] = count;
        }
        return lista;
    }

    //crveni brojacic u odredjenoj kategoriji
    public List<int> getNewElements(int categoryIndex)
    {
        // Returns the indices of elements flagged boolNew in one category, in list order. The list
        // is empty when none are flagged.
        List<int> lista = new List<int>();
        Category cat = catArray[categoryIndex];

        for (int i = 0; i < cat.elements.Length; i++)
        {
            if (cat.elements[i].boolNew)
            {
                lista.Add(i);
            }
        }
        return lista;
    }

    public List<int> getUnseenElements(int categoryIndex)
    {
        List<int> lista = new List<int>();
        Category cat = catArray[categoryIndex];

        for (int i = 0; i < cat.elements.Length; i++)
        {
            // Same filter as the per-category counter, but returns the matching element indices
            // instead of a count.
            if (!cat.elements[i].seen && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                && catArray[categoryIndex].elements[i].unlockAtLvl>1)
            {
                lista.Add(i);
            }
        }
        return lista;

    }

    public int getElementPrice(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].price;
    }

    //kad se plati
    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        // Sets only the unlocked flag. Nothing here saves it, and the lock checks below do not
        // read it.
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }
    
    public void SetElement(int categoryIndex, int elementIndex)
    {
        // Previews first so the element becomes current and visible, then marks it as the
        // committed choice of its category.
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        // Clears every element so at most one element per category ends up active.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }
    

    /// <summary>
    /// Re-views each category's active element, which restores the committed look after previews.
    /// Categories with no active element are left as they are.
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
    /// Same as ResetElements but skips one category, so the category being browsed keeps its
    /// preview.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            if (i != exceptThisCat)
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
    /// Makes elementIndex the visible and current element of the category. Wall and sheets share
    /// one material each: the texture is loaded by element index, tiling comes from the element,
    /// and the colour is either the stored palette slot or white. Other types show only the chosen
    /// element's Object1.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (i == elementIndex)
            {
                // Wall interacts with other variable here

                if (catArray[categoryIndex].categoryType == Category.Type.Wall
                    || catArray[categoryIndex].categoryType == Category.Type.SheetsAndPillow)
                {
                    if (catArray[categoryIndex].categoryType == Category.Type.Wall)
                    {
                        // The element index doubles as the asset name, so the Resources folder
                        // must hold textures named 0, 1, 2… in list order.
                        wallpaperMat.mainTexture =Resources.Load( pathToResourcesWall + elementIndex.ToString()) as Texture2D;
                        wallpaperMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,
                            catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
                    }
                    if (catArray[categoryIndex].categoryType == Category.Type.SheetsAndPillow)
                    {
                        sheetsAndPillowsMat.mainTexture = Resources.Load(pathToResourcesSheets + elementIndex.ToString()) as Texture2D;
                        sheetsAndPillowsMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,
                            catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
                    }

                    if (catArray[categoryIndex].elements[elementIndex].colorable)
                    {
                        // Reapplies the element's stored palette slot, because the shared material
                        // may still carry the previous element's colour.
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }

                }
                else
                {
                    //SetActiveElements
                    for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
                    {
                        // Every element of a non-material category needs an Object1, since all of
                        // them are switched off before the chosen one is shown.
                        catArray[categoryIndex].elements[j].Object1.SetActive(false);
                    }
                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
                }
                currentCategoryIndex = categoryIndex;
                // Marks the element seen when its level is reached. Unlike the counters, this has
                // no unlockAtLvl above 1 condition.
                if (!catArray[categoryIndex].elements[i].seen && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
                {
                    catArray[categoryIndex].elements[i].seen = true;
                }
            }
            catArray[categoryIndex].elements[i].current = false;
        }
        catArray[categoryIndex].elements[elementIndex].current = true;

        // Lets Unity release assets no longer referenced, such as the texture just replaced on the
        // shared material.
        Resources.UnloadUnusedAssets();
    }
    
    /// <summary>
    /// Applies a palette colour and records the slot for wall, sheets, and closet element 0. Wall
    /// and sheets use palette[elementIndex], so wall element 2 with slot 4 takes
    /// palette[2].list[4]. Every other category and element is left unchanged and nothing is
    /// stored.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Wall)
        {
            wallpaperMat.color = palette[elementIndex].list[palletteColorIndex];
            setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
        }else if (catArray[categoryIndex].categoryType == Category.Type.SheetsAndPillow)
        {
            sheetsAndPillowsMat.color = palette[elementIndex].list[palletteColorIndex];
            setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Closets && elementIndex == 0)
        {
            
            // The closet material is coloured through the shader property _NewColor, with colours
            // from palette entry 20.
            catArray[categoryIndex].elements[elementIndex].mat.SetColor("_NewColor", palette[20].list[palletteColorIndex]);
            setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
        }
    }

    /// <summary>
    /// Same category branches as ColorElement, but it sets white and leaves the stored colour index
    /// untouched.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Wall)
        {
            wallpaperMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.SheetsAndPillow)
        {
            sheetsAndPillowsMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Closets && elementIndex == 0)
        {
            catArray[categoryIndex].elements[elementIndex].mat.SetColor("_NewColor", Color.white);
        }
    }

    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        // The key joins category and element, e.g. category 4, element 2 gives
        // colorActiveBedroomC4E2. PlayerPrefs.Save is not called here.
        PlayerPrefs.SetInt("colorActiveBedroomC" + categoryIndex + "E" + elementIndex, colorIndex);
    }

    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        return palette[elementIndex].list.Length;
    }

    /// <summary>
    /// Looks up the palette by the current element's index in the given category.
    /// </summary>
    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return palette[getCurrentElementIndex(categoryIndex)].list.Length;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return palette[getCurrentElementIndex(categoryIndex)].list.Length;
    }

    public bool ReturnIsColorableElement()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
    }

    /// <summary>
    /// Closet element 0 gets a new array with the first seven colours of palette 20, so that entry
    /// needs at least seven colours. Every other element gets a copy of palette[elementIndex].
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex,int elementIndex)
    {
        if(categoryIndex == 3 && elementIndex == 0)
        {
            Color[] colL2 = new Color[7];
            for (int i = 0; i < 7; i++)
            {
                colL2[i] = palette[20].list[i];
            }
            return colL2;
        }


        Color[] col = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            col[i] = palette[elementIndex].list[i];
        }
        return col;
    }

    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

    /// <summary>
    /// Shows only the first element flagged new, clears its flag, and returns, so repeated calls
    /// walk through the new elements one at a time. It does nothing when none are flagged.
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
    /// Wraps around the list: in a five-element list, current index 4 gives 5, which becomes 0.
    /// When no element is current the lookup returns 1000, and 1001 also wraps to 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        int index = getCurrentElementIndex(categoryIndex);
        index++;
        if (index > catArray[categoryIndex].elements.Length - 1)
        {
            index = 0;
        }
        if (index < 0)
        {
            index = catArray[categoryIndex].elements.Length - 1;
        }
        return index;
    }

    public int getPreviousElementIndex(int categoryIndex)
    {
        // Previous with wraparound: index 0 becomes −1 and then the last index. The sentinel 1000
        // becomes 999, which is above the last index and resets to 0.
        int index = getCurrentElementIndex(categoryIndex);
        index--;
        if (index < 0)
        {
            index = catArray[categoryIndex].elements.Length - 1;
        }
        if (index > catArray[categoryIndex].elements.Length - 1)
        {
            index = 0;
        }
        return index;
    }

    /// <summary>
    /// Uses the same unseen filter as the counters. ViewElement then sets seen, so the next call
    /// moves on to the following unseen element.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && LevelKontroler.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                 && catArray[categoryIndex].elements[i].unlockAtLvl >1)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Steps the preview forward with the same wraparound as getNextElementIndex and shows the
    /// result.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {
        int index = getCurrentElementIndex(categoryIndex);
        index++;
        if (index > catArray[categoryIndex].elements.Length - 1)
        {
            index = 0;
        }
        if (index < 0)
        {
            index = catArray[categoryIndex].elements.Length - 1;
        }
        ViewElement(categoryIndex, index);
    }

    public void ViewPrevElement(int categoryIndex)
    {
        int index = getCurrentElementIndex(categoryIndex);
        index--;
        if (index < 0)
        {
            index = catArray[categoryIndex].elements.Length - 1;
        }
        if (index > catArray[categoryIndex].elements.Length - 1)
        {
            index = 0;
        }
        ViewElement(categoryIndex, index);
    }

    /// <summary>
    /// Returns the first element flagged current, or 1000 when no element in the category is.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].current)
            {
                return j;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Returns the first active element, or 1000 when none is active. GetActiveData uses it as the
    /// fallback when no choice is saved.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].active)
            {
                return j;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Commits the previewed element of the category: saves it under bedroomActive plus the
    /// category index and applies it with SetElement. Closets, wall and sheets also save the
    /// current element's colour slot. Indices outside 0–5 do nothing, and PlayerPrefs.Save is not
    /// called.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        int i = categoryIndex;
            switch (i)
            {
                case 0:
                    PlayerPrefs.SetInt("bedroomActive0", getCurrentElementIndex(0));
                SetElement(categoryIndex, getCurrentElementIndex(0));
                    break;
                case 1:
                    PlayerPrefs.SetInt("bedroomActive1", getCurrentElementIndex(1));
                SetElement(categoryIndex, getCurrentElementIndex(1));
                break;
                case 2:
                    PlayerPrefs.SetInt("bedroomActive2", getCurrentElementIndex(2));
                SetElement(categoryIndex, getCurrentElementIndex(2));
                break;
                case 3:
                    PlayerPrefs.SetInt("bedroomActive3", getCurrentElementIndex(3));
                SetElement(categoryIndex, getCurrentElementIndex(3));
                // Reads the current element after SetElement, which keeps it current, so the
                // colour key matches the element just saved.
                PlayerPrefs.SetInt("colorActiveBedroomC3E" + getCurrentElementIndex(3), getCurrentColorIndex(3, getCurrentElementIndex(3)));
                break;
                case 4:
                    PlayerPrefs.SetInt("bedroomActive4", getCurrentElementIndex(4));
                SetElement(categoryIndex, getCurrentElementIndex(4));
                PlayerPrefs.SetInt("colorActiveBedroomC4E" + getCurrentElementIndex(4), getCurrentColorIndex(4, getCurrentElementIndex(4)));
                break;
                case 5:
                    PlayerPrefs.SetInt("bedroomActive5", getCurrentElementIndex(5));
                SetElement(categoryIndex, getCurrentElementIndex(5));
                PlayerPrefs.SetInt("colorActiveBedroomC5E" + getCurrentElementIndex(5), getCurrentColorIndex(5, getCurrentElementIndex(5)));
                break;
                default:
                    break;
            }
    }

    //localization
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
    /// False as soon as the level is reached, or the element is premium, or it has a price. It is
    /// true only for a level-gated element that cannot be unlocked by premium or purchase.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
        {
            return false;
        }
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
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
    /// True only when the level is reached, and a premium element also needs
    /// LevelKontroler.fullGame, and a priced element must already be bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= LevelKontroler.level)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
            {
                if (!LevelKontroler.fullGame)
                {
                    return false;
                }
            }
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0)
            {
                if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
                {
                    return false;
                }
            }
            return true;
        }
         return false;
    }

    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
        {
            return true;
        }
        return false;
    }

    public bool IsCurrentElementBuyable()
    {
        // Buyable means priced above zero and not bought. Level and premium are not checked.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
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
    /// Saves the active index of categories 0–5, the closet element 0 colour and the colour of
    /// every wall and sheets element, then flushes with PlayerPrefs.Save.
    /// </summary>
    private void SetActiveData()
    {
        PlayerPrefs.SetInt("bedroomActive0", getActiveElementIndex(0));
        PlayerPrefs.SetInt("bedroomActive1", getActiveElementIndex(1));
        PlayerPrefs.SetInt("bedroomActive2", getActiveElementIndex(2));
        PlayerPrefs.SetInt("bedroomActive3", getActiveElementIndex(3));
        PlayerPrefs.SetInt("bedroomActive4", getActiveElementIndex(4));
        PlayerPrefs.SetInt("bedroomActive5", getActiveElementIndex(5));

        //for colorable swiepers
        PlayerPrefs.SetInt("colorActiveBedroomC3E0", getCurrentColorIndex(3, 0));

        int ggg = 4;
        for (int jjj = 0; jjj < catArray[ggg].elements.Length; jjj++)
        {
            PlayerPrefs.SetInt("colorActiveBedroomC4E" + jjj, getCurrentColorIndex(ggg, jjj));
        }

        int ggg2 = 5;
        for (int jjj = 0; jjj < catArray[ggg2].elements.Length; jjj++)
        {
            PlayerPrefs.SetInt("colorActiveBedroomC5E" + jjj, getCurrentColorIndex(ggg2, jjj));
        }
        PlayerPrefs.Save();
    }

    public void GetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            // Requests a bool array as long as the category's element list, so the loop below can
            // read one entry per element.
            bool[] listGotten = PlayerPrefsX.GetBoolArray("BedroomSeen" + i, false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].seen = listGotten[j];
            }
        }
    }

    /// <summary>
    /// Writes each category's seen flags as one bool array under BedroomSeen plus the category
    /// index, in element order. Reordering elements shifts which element each saved flag belongs
    /// to.
    /// </summary>
    public void SetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] listPass = new bool[catArray[i].elements.Length];

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                listPass[j] = catArray[i].elements[j].seen;
            }
            PlayerPrefsX.SetBoolArray("BedroomSeen"+i, listPass);
        }
    }

    /// <summary>
    /// Same layout as SetNotSeenObj, but for the bought flags, under boughtBedroom plus the
    /// category index.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] listPass = new bool[catArray[i].elements.Length];

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                listPass[j] = catArray[i].elements[j].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtBedroom" + i, listPass);
        }
    }

    private void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] listGotten = PlayerPrefsX.GetBoolArray("boughtBedroom" + i, false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = listGotten[j];
            }
        }
    }
    #endregion

    #region Application Loops

    
    #region event handlers

    /// <summary>
    /// Seen and bought flags load before GetActiveData. The views it triggers set seen flags, and
    /// loading after it would overwrite them.
    /// </summary>
    private void OnEnable()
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
    /// Persists only the seen and bought flags and flushes them. Active choices and colours are
    /// written elsewhere.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Restores colours before choices, so the ViewElement calls made by SetElement pick up the
    /// restored slots. The wall and sheets loops colour the shared material once per element,
    /// leaving the last element's colour on it; re-viewing the chosen elements of categories 4 and
    /// 5 afterwards reapplies the right colour, or white.
    /// </summary>
    public void GetActiveData()
    {
        //for colorable swiepers
        setCurrentColorIndex(3, 0, PlayerPrefs.GetInt("colorActiveBedroomC3E0", 0));

        int colorIndex = PlayerPrefs.GetInt("colorActiveBedroomC3E0", 0);
        ColorElement(3, 0, colorIndex);

        int ggg = 4;
        for (int jjj = 0; jjj < catArray[ggg].elements.Length; jjj++)
        {
            setCurrentColorIndex(ggg, jjj, PlayerPrefs.GetInt("colorActiveBedroomC4E" + jjj, 0));
            ColorElement(ggg, jjj, getCurrentColorIndex(ggg, jjj));
        }

        int ggg2 = 5;
        for (int jjj = 0; jjj < catArray[ggg2].elements.Length; jjj++)
        {
            setCurrentColorIndex(ggg2, jjj, PlayerPrefs.GetInt("colorActiveBedroomC5E" + jjj, 0));

            ColorElement(ggg2, jjj, getCurrentColorIndex(ggg2, jjj));
        }

        // Without a saved key, the fallback is the element already flagged active in the inspector
        // data.
        SetElement(0, PlayerPrefs.GetInt("bedroomActive0", getActiveElementIndex(0)));
        SetElement(1, PlayerPrefs.GetInt("bedroomActive1", getActiveElementIndex(1)));
        SetElement(2, PlayerPrefs.GetInt("bedroomActive2", getActiveElementIndex(2)));

        SetElement(3, PlayerPrefs.GetInt("bedroomActive3", getActiveElementIndex(3)));
        SetElement(4, PlayerPrefs.GetInt("bedroomActive4", getActiveElementIndex(4)));
        SetElement(5, PlayerPrefs.GetInt("bedroomActive5", getActiveElementIndex(5)));
    }
    /// <summary>
    /// Cleared on the first OnApplicationPause call while ExecuteInThisScene is set. Nothing else
    /// reads it.
    /// </summary>
    bool start = true;
    private void OnApplicationPause(bool paused)
    {
        if (ExecuteInThisScene)
        {
            if (paused || start)
            {
                if (start)
                    start = !start;
            }
        }
    }
    #endregion
    #endregion

    #region Unity Events

    void Awake()
    {

    }
    //iz nekog razloga se menja prekopirovana elemetna pa ne moze lako da se namesti tako da radim u kodu
    void ReorderElements()
    {
        // Permutation for category 0: new slot i receives old element indici[i], so slot 0 gets
        // old element 8. The category must hold exactly ten elements for both loops to stay in
        // range.
        int[] indici = new int[] { 8, 7, 2, 3, 5, 6, 9, 4, 1, 0 };

        // Copies the elements out first, so the writes below cannot disturb the reads that are
        // still pending.
        List<Element> ls = new List<Element>();

        for (int i = 0; i < catArray[0].elements.Length; i++)
        {
            ls.Add(catArray[0].elements[indici[i]]);
        }

        for (int i = 0; i < indici.Length; i++)
        {
            catArray[0].elements[i] = ls[i];
        }
    }
    #endregion

    #region languages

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
    /// Maps category indices 0–5 to global element types. Any other index falls back to the
    /// wallpaper type, the same as index 4.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if (category == 0)
        {
            return TypeOfDressElement.BedroomBeds;
        }
        else if (category == 1)
        {
            return TypeOfDressElement.BedroomLamps;
        }
        else if (category == 2)
        {
            return TypeOfDressElement.BedroomWallDecors;
        }
        else if (category == 3)
        {
            return TypeOfDressElement.BedroomClosets;
        }
        else if (category == 4)
        {
            return TypeOfDressElement.BedroomWallpapers;
        }
        else if (category == 5)
        {
            return TypeOfDressElement.BedroomSheets;
        }
        return TypeOfDressElement.BedroomWallpapers;
    }

    /// <summary>
    /// Collects one LevelElement for every element, in any category, whose unlockAtLvl equals the
    /// given level exactly. Each entry carries the element's localization index and size and its
    /// category's global type.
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
                    LevelElement element = new LevelElement();
                    element.level = level;
                    element.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    element.sizeOfName = catArray[i].elements[j].localizationSize;
                    element.typeOfElement = ReturnGlobalType(i);
                    list.Add(element);
                }
            }
        }
        return list;
    }
    #endregion
}
