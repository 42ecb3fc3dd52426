/*
 * Runs a decor-browsing screen that raycasts from HUDCamera on mouse press and release to detect
 * button clicks. A release counts only when it hits the same button recorded at the press.
 * Category and arrow clicks ask logicScript to show another element, then refresh the name text,
 * the new-item badges and the select button. The select button applies the viewed element or takes
 * the buy, premium or locked path. OnEnable hides jaje4 and jaje8 and remembers which were visible
 * so OnDisable can restore them; Exit, the coins button and OnDisable call SetOnEnd then
 * GetActiveData on logicScript.
 */
using System.Collections.Generic;
using UnityEngine;

public class BedroomDecorInterface : MonoBehaviour
{
    public GameObject jaje4;
    public GameObject jaje8;
    /// <summary>
    /// Set in OnEnable only when jaje4 was visible, so OnDisable re-enables jaje4 only if this
    /// screen hid it.
    /// </summary>
    private bool jaje4Aktivno = false;
    private bool jaje8Aktivno = false;

    public DressBedRoom logicScript;

    #region buttons
    /// <summary>
    /// Raycast hits are matched against these transforms by reference, so each collider must sit on
    /// exactly the assigned transform.
    /// </summary>
    public Transform btn0, btn1, btn2, btn3, btn4, btn5, btnLeft, btnRight, btnExit, btnSelect, btnCoins;
    /// <summary>
    /// Transform hit at mouse-down. A mouse-up acts only if it hits this same transform, so
    /// pressing one button and releasing over another does nothing.
    /// </summary>
    private Transform tempTransform;
    /// <summary>
    /// Set together with animButtonOn by ClickDown; on the next mouse-up this transform's Bounce3
    /// animation is restarted and the flag cleared.
    /// </summary>
    private Transform animatingTransform;
    private bool animButtonOn = false;
    #endregion

    /// <summary>
    /// One highlight object per category button, indexed like btn0 to btn5; ButtonSetActive leaves
    /// exactly one of them on.
    /// </summary>
    public GameObject[] activeButtons = new GameObject[6];
    /// <summary>
    /// Category last highlighted by ButtonSetActive. The left and right arrows page within this
    /// category.
    /// </summary>
    private int activeButtonIndex = 0;
    public Transform ControlFlow;
    public Transform ControlCoins;
    /// <summary>
    /// Indexed by the same positions as the list from
    /// GetCategoryIndecesAndElementsNumberForUnseenElements, so that list must not be longer than
    /// this array.
    /// </summary>
    public GameObject[] newItemBadges;
    public KontrolaZvuka soundScript;

    public Transform coloringScript;
    public GameObject forColoring;

    public Camera HUDCamera;

    public Transform lampTrans;

    public TextMesh ElementName;
    public TextMesh ElementNameFront;

    /// <summary>
    /// Hides the jaje objects first, so OnDisable can tell which of them it must turn back on.
    /// </summary>
    private void OnEnable()
    {
        if (jaje4.activeInHierarchy == true)
        {
            jaje4Aktivno = true;
            jaje4.SetActive(false);
        }

        if (jaje8.activeInHierarchy == true)
        {
            jaje8Aktivno = true;
            jaje8.SetActive(false);
        }

        CheckNewElements();
        // The lamp sits 0.42 up while this screen is open; OnDisable puts it back at zero.
        lampTrans.transform.localPosition = new Vector3(0, 0.42f, 0);

        // Always opens on category 0 at its active element, then syncs the highlight, coloring
        // panel, name text and select button with that element.
        logicScript.ViewElement(0, logicScript.getActiveElementIndex(0));
        ButtonSetActive(0);
        DeactivateColoringButtons();
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
    }

    /// <summary>
    /// Turns every badge off first, then turns on only the categories with a positive unseen count.
    /// For example, counts {0, 3} leaves badge 0 hidden and shows badge 1 with text "3".
    /// </summary>
    public void CheckNewElements()
    {
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }

        List<int> counts = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();

        for (int i = 0; i < counts.Count; i++)
        {
            if (counts[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                // Child 1's TextMesh is preferred and child 0's is the fallback, so each badge
                // needs at least two children: GetChild(1) runs before the fallback is tried.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = counts[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = counts[i].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Four separate if blocks rather than else-if, so every state that logicScript reports true
    /// runs its branch, in this order.
    /// </summary>
    private void ClickedSelectedButton()
    {
        // The element is free to use: PustiZvuk gets 0 if it is already selected and 26 otherwise,
        // then it is made the category's active prop either way.
        if (logicScript.IsCurrentElementSelect())
        {
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvuk(0);
            }
            else
            {
                soundScript.PustiZvuk(26);
            }
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            // Stores the new active prop for the category after SetActiveProp has applied it.
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
        }

        // Premium content needs LevelKontroler.fullGame. State is saved with SetOnEnd and
        // GetActiveData before the buy-full-game screen opens.
        if (logicScript.IsCurrentElementPremium() && ! LevelKontroler.fullGame)
        {
            soundScript.PustiZvuk(28);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
        }

        if (logicScript.IsCurrentElementBuyable())
        {
            // The price may equal the balance: with 50 coins, an element costing 50 is bought and
            // one costing 51 is not.
            if (logicScript.getCurrentElementPrice() <= CoinsKontroler.brojKoina)
            {
                soundScript.PustiZvuk(27);
                // Coins are deducted before the element is marked bought and applied, the same
                // steps as the free branch above.
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
            }
            else
            {
                // Only SetOnEnd runs here, not GetActiveData, before the not-enough-coins dialog
                // opens.
                soundScript.PustiZvuk(28);
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
            }
        }

        if (logicScript.IsCurrentElementLocked())
        {
            soundScript.PustiZvuk(28);
        }
    }

    /// <summary>
    /// Restores only the jaje objects that OnEnable hid, then saves state and puts the lamp back at
    /// zero.
    /// </summary>
    private void OnDisable()
    {
        if (jaje4Aktivno == true)
        {
            jaje4.SetActive(true);
        }

        if (jaje8Aktivno == true)
        {
            jaje8.SetActive(true);
        }

        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        lampTrans.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Marks a button for the bounce animation that Update plays on the next mouse-up.
    /// </summary>
    private void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    void Update()
    {
        // Escape is ignored while DialogsControl.dialogActive is set, so an open dialog keeps the
        // key.
        if (Input.GetKeyUp(KeyCode.Escape) && ! DialogsControl.dialogActive)
        {
            soundScript.PustiZvuk(0);
            Exit();
        }

        
        // On press, only the hit transform is recorded; no action runs until the release.
        if (Input.GetMouseButtonDown(0))
        {
            
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // The button transforms are distinct, so at most one of these assignments matches
                // a given hit.
                if (hit.transform == btn0)
                {
                    tempTransform = btn0;
                }

                if (hit.transform == btn1)
                {
                    tempTransform = btn1;
                }

                if (hit.transform == btn2)
                {
                    tempTransform = btn2;
                }

                if (hit.transform == btn3)
                {
                    tempTransform = btn3;
                }

                if (hit.transform == btn4)
                {
                    tempTransform = btn4;
                }

                if (hit.transform == btn5)
                {
                    tempTransform = btn5;
                }

                if (hit.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }

                if (hit.transform == btnRight)
                {
                    tempTransform = btnRight;
                }

                if (hit.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }

                if (hit.transform == btnCoins)
                {
                    tempTransform = btnCoins;
                }

                if (hit.transform == btnExit)
                {
                    tempTransform = btnExit;
                }

            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (animButtonOn == true)
            {
                // Setting time to zero restarts Bounce3 from its first frame even if it is still
                // playing.
                animatingTransform.GetComponent<Animation>()["Bounce3"].time = 0.0f;
                animatingTransform.GetComponent<Animation>().Play("Bounce3");
                animButtonOn = false;
            }


            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Categories 0 to 2 always close the coloring panel after switching.
                if (hit.transform == btn0 && hit.transform == tempTransform)
                {
                    soundScript.PustiZvuk(0);
                    ClickOnButton(0, NextOrPrev.next);
                    DeactivateColoringButtons();
                }

                if (hit.transform == btn1 && hit.transform == tempTransform)
                { 
                    soundScript.PustiZvuk(0);
                    ClickOnButton(1, NextOrPrev.next);
                    DeactivateColoringButtons();
                }

                if (hit.transform == btn2 && hit.transform == tempTransform)
                {
                    soundScript.PustiZvuk(0);
                    ClickOnButton(2, NextOrPrev.next);
                    DeactivateColoringButtons();
                }

                // Categories 3 to 5 open the coloring panel when the newly shown element is
                // colorable and close it otherwise.
                if (hit.transform == btn3 && hit.transform == tempTransform)
                { 
                    soundScript.PustiZvuk(0);
                    ClickOnButton(3, NextOrPrev.next);
                    if (logicScript.ReturnIsColorableElement())
                    {
                        ActivateColoringButtons(3, NextOrPrev.next);
                    }
                    else
                    {
                        DeactivateColoringButtons();
                    }
                }

                if (hit.transform == btn4 && hit.transform == tempTransform)
                { 
                    soundScript.PustiZvuk(0);
                    ClickOnButton(4, NextOrPrev.next);
                    if (logicScript.ReturnIsColorableElement())
                    {
                        ActivateColoringButtons(4, NextOrPrev.next);
                    }
                    else
                    {
                        DeactivateColoringButtons();
                    }
                }

                if (hit.transform == btn5 && hit.transform == tempTransform)
                { 
                    soundScript.PustiZvuk(0);
                    ClickOnButton(5, NextOrPrev.next);
                    if (logicScript.ReturnIsColorableElement())
                    {
                        ActivateColoringButtons(5, NextOrPrev.next);
                    }
                    else
                    {
                        DeactivateColoringButtons();
                    }
                }

                // Arrows move within the highlighted category; the coloring panel is opened for
                // logicScript's current category index.
                if (hit.transform == btnLeft && hit.transform == tempTransform)
                { 
                    soundScript.PustiZvuk(0);
                    ClickOnButton(activeButtonIndex, NextOrPrev.previous);
                    if (logicScript.ReturnIsColorableElement())
                    {
                        ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                    }
                    else
                    {
                        DeactivateColoringButtons();
                    }
                }

                if (hit.transform == btnRight && hit.transform == tempTransform)
                { 
                    soundScript.PustiZvuk(0);
                    ClickOnButton(activeButtonIndex, NextOrPrev.next);
                    if (logicScript.ReturnIsColorableElement())
                    {
                        ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                    }
                    else
                    {
                        DeactivateColoringButtons();
                    }
                }

                // No sound here; ClickedSelectedButton picks the sound from the element's state.
                if (hit.transform == btnSelect && hit.transform == tempTransform)
                { 
                    ClickedSelectedButton();
                }

                // State is saved with SetOnEnd and GetActiveData before the coin shop opens.
                if (hit.transform == btnCoins && hit.transform == tempTransform)
                {
                    soundScript.PustiZvuk(0);
                    logicScript.SetOnEnd();
                    logicScript.GetActiveData();
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                }

                if (hit.transform == btnExit && hit.transform == tempTransform)
                {
                    soundScript.PustiZvuk(0);
                    Exit();
                }
            }
        }
    }

    /// <summary>
    /// Saves state through logicScript, then asks the flow controller to open the previous room.
    /// </summary>
    private void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
    }

    private enum NextOrPrev
    {
        next,
        previous
    }

    /// <summary>
    /// ResetOtherElements runs before the new element is shown. All navigation goes through here,
    /// so the text, badges and select button are refreshed after each move.
    /// </summary>
    private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        logicScript.ResetOtherElements(buttonIndex);
        ButtonSetActive(buttonIndex);

        if (nextOrPrev == NextOrPrev.next)
        {
            // Next shows an unseen element while any remain. For example, with two unseen items,
            // the next two presses go to them, and later presses cycle through the category
            // normally.
            if (logicScript.getUnseenElements(buttonIndex).Count > 0)
            {
                logicScript.ViewNextUnseenElement(buttonIndex);
            }
            else
            {
                logicScript.ViewNextElement(buttonIndex);
            }
        }
        else
        {
            logicScript.ViewPrevElement(buttonIndex);
        }

        // CheckNewElements runs after the view step so the badge counts reflect the element just
        // shown.
        SetElementText(logicScript.GetCurrentElementName());
        CheckNewElements();
        SetAppropriateSelectButton();
    }

    /// <summary>
    /// Checks run in priority order: Selected, then Locked, Select, Premium (only without the full
    /// game), then Buy. If none match, the button keeps its last state.
    /// </summary>
    public void SetAppropriateSelectButton()
    {
        if (logicScript.IsCurrentElementSelected())
        {
            SetSelectButton(SelectButtonType.Selected);
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            SetSelectButton(SelectButtonType.LockedUntil);
        }
        else if (logicScript.IsCurrentElementSelect())
        {
            SetSelectButton(SelectButtonType.Select);
        }
        else if (logicScript.IsCurrentElementPremium() && !LevelKontroler.fullGame)
        {
            SetSelectButton(SelectButtonType.Premium);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
    }

    /// <summary>
    /// Maps this enum onto SelectButtonInterface's. LockedUntil also writes the unlock level, and
    /// Buy also writes the price, both read from the current element.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }
        else if (selectButtType == SelectButtonType.Buy)
        {
            
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
        }
    }

    public enum SelectButtonType
    {
        Selected,
        LockedUntil,
        Select,
        Premium,
        Buy
    }

    /// <summary>
    /// Turns off every highlight and then turns on one, so buttonIndex must be between 0 and
    /// activeButtons.Length - 1.
    /// </summary>
    private void ButtonSetActive(int buttonIndex)
    {
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }

    /// <summary>
    /// Hides both the coloring control and the forColoring object, which are always switched
    /// together.
    /// </summary>
    private void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Applies colorIndex to the element being shown in the current category.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Gives SliderClickerRotational the element's colors and its current color index before
    /// showing the control, so it opens on the selected color.
    /// </summary>
    private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int colorPaletteLength = 0;

        colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

        Color[] tempColors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(tempColors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }

    /// <summary>
    /// Shows the element again, then opens the palette only if it has more than one color; a
    /// one-color element closes the coloring controls.
    /// </summary>
    private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        int colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (colorPaletteLength > 1)
        {
            Color[] tempColors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(tempColors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }
    }

    /// <summary>
    /// Writes the same name to both TextMesh objects so the two stay identical.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }
}
