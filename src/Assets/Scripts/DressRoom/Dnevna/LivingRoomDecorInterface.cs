/*
 * Runs the living-room decor screen. On enable it hides any jaje object that was showing, moves
 * the room pieces to display offsets and shows category 0's active element, then refreshes the
 * new-item badges, the name text and the select button. On disable it undoes the hiding and the
 * offsets. Update turns taps seen through hudCamera into button actions, and acts only when press
 * and release hit the same button. Category and arrow buttons browse elements in logicScript
 * through ClickOnButton, and the select button selects, buys or opens another screen through
 * ClickedSelectedButton.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LivingRoomDecorInterface : MonoBehaviour {


    public GameObject jaje1;
    public GameObject jaje6;
    /// <summary>
    /// Remember whether each jaje object was visible when the screen opened, so OnDisable re-shows
    /// only the ones OnEnable hid.
    /// </summary>
    private bool jaje1Aktivno;
    private bool jaje6Aktivno;

	public DressLiving logicScript;

	// buttons
	public Transform btn0;
	public Transform btn1;
	public Transform btn2;
	public Transform btn3;
	public Transform btn4;
	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnExit;
	public Transform btnSelect;
	public Transform btnCoins;
    /// <summary>
    /// Holds the SliderClickerRotational palette; it and forColoring are always shown and hidden
    /// together.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;

	// transforms
	private Transform tempTransform;
	/// <summary>
	/// animatingTransform and animButtonOn are set by ClickDown; the next mouse release replays
	/// Bounce3 on that transform and clears the flag.
	/// </summary>
	private Transform animatingTransform;
	private bool animButtonOn;	
	
	public Transform ControlCoins;
	public Transform ControlFlow;

    public GameObject[] newItemBadges;

	public Transform livingRoom;
	public Transform carpet;
	public Transform paintingConsoles;
	public Transform gameConsoles;

	public KontrolaZvuka soundScript;

	public Camera hudCamera;

	public enum NextOrPrev{
		next,
		previous
		}

	/// <summary>
	/// Local select-button states. SetSelectButton maps each one to
	/// SelectButtonInterface.SelectButtonType, with LockedUntil becoming LockedUntilLevel.
	/// </summary>
	public enum SelectButtonType{
		Selected,
		LockedUntil,
		Select,
		Premium,
		Buy,
        LockedPainting
	}

	private bool firstTime=true;

    /// <summary>
    /// One highlight object per category button. ButtonSetActive keeps exactly one of them on, and
    /// activeButtonIndex is the category the left and right arrows step through.
    /// </summary>
    public GameObject[] activeButtons;
    int activeButtonIndex;

    // Pozicije gde napisati određeni text zbog osvetljenja
    public TextMesh ElementName;
    public TextMesh ElementNameFront;

    void SetObjects()
    {
        // Display offsets used while the screen is open; ReturnObjects puts all four back to the
        // origin.
        livingRoom.localPosition = new Vector3(0, 0.64f, 0);
        carpet.localPosition = new Vector3(0, -0.49f, 0);
        paintingConsoles.localPosition = new Vector3(0, -0.4f, 0);
        gameConsoles.localPosition = new Vector3(0, -0.4f, 0);
    }

    void ReturnObjects()
    {
        // Unity's null check also catches a destroyed livingRoom, and in that case none of the
        // four are reset.
        if (livingRoom != null)
        {
            livingRoom.localPosition = new Vector3(0, 0, 0);
            carpet.localPosition = new Vector3(0, 0, 0);
            paintingConsoles.localPosition = new Vector3(0, 0, 0);
            gameConsoles.localPosition = new Vector3(0, 0.0f, 0);
        }
    }

	void OnEnable()
	{
        // activeInHierarchy is false when a parent is inactive, so an object hidden only through
        // its parent is not recorded here and is not re-shown later.
        if(jaje1.activeInHierarchy == true)
        {
            jaje1Aktivno = true;
            jaje1.SetActive(false);
        }
        if (jaje6.activeInHierarchy == true)
        {
            jaje6Aktivno = true;
            jaje6.SetActive(false);
        }
        // ViewElement has to run before the text and select-button refresh, because both read
        // logicScript's current element. Category 0 and its highlight form the starting view.
        SetObjects();
		CheckNewElements();
		logicScript.ViewElement(0,logicScript.getActiveElementIndex(0));
        ButtonSetActive(0);
		DeactivateColoringButtons();
        SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}

	public void CheckNewElements()
	{
		// All badges are cleared first, so a category whose unseen count dropped to zero loses its
		// badge.
		for (int i = 0; i < newItemBadges.Length; i++)
		{
			newItemBadges[i].gameObject.SetActive(false);
		}
		List<int> listaZaNoveElemente = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
		// Index i of the list is the category that matches newItemBadges[i]. For example, counts
		// [0, 3, 0] show only badge 1, with the text 3. The list must not be longer than
		// newItemBadges.
		for(int i = 0; i < listaZaNoveElemente.Count; i++)
		{
			if(listaZaNoveElemente[i]>0)
			{
				newItemBadges[i].SetActive(true);
				// The count goes to child 1's TextMesh when it has one, else to child 0's. Each
				// badge needs at least two children, because child 1 is read first.
				if(newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh> () != null)
				{
					newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh> ().text=listaZaNoveElemente[i].ToString();
				}
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = listaZaNoveElemente[i].ToString();
                }
            }
		}
	}

	/// <summary>
	/// The five checks are separate ifs, not an else chain, so every branch whose condition holds
	/// runs on the same click.
	/// </summary>
	private void ClickedSelectedButton()
	{
		Debug.Log("ClickedSelectedButton");
		if (logicScript.IsCurrentElementSelect ()) 
		{
            Debug.Log("IsCurrentElementSelect");
            // Plays sound 0 when the element is already selected and sound 26 otherwise. Both
            // cases then make it the active prop for its category and store that category's data.
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvuk(0);
            }
            else
            {
                soundScript.PustiZvuk(26);
            }
			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
		}
        // Premium items are blocked only without the full game. State is passed through SetOnEnd
        // and GetActiveData before the buy-full-game screen opens.
        if (logicScript.IsCurrentElementPremium() && !LevelKontroler.fullGame)
        {
            Debug.Log("IsCurrentElementPremium");
            soundScript.PustiZvuk(28);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
        }
		if (logicScript.IsCurrentElementBuyable()) 
		{
            Debug.Log("IsCurrentElementBuyable");

            // Buying needs price ≤ coin count. With 50 coins, a 50-coin item is bought and
            // SmanjiBrojKoina receives 50; a 60-coin item opens the not-enough-coins dialog
            // instead.
            if (logicScript.getCurrentElementPrice() <= CoinsKontroler.brojKoina)
            {
                soundScript.PustiZvuk(27);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                // Once marked bought, the element is applied exactly as in the select branch.
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
            }
            else
            {
                soundScript.PustiZvuk(28);
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughCoinsDijalog();
            }
		}

        // A level-locked element only plays sound 28; nothing else changes.
        if (logicScript.IsCurrentElementLocked())
        {
            Debug.Log("IsCurrentElementLocked");
            soundScript.PustiZvuk(28);
        }

        if (logicScript.IsCurrentElementPaintingLocked())
        {
            Debug.Log("IsCurrentElementLocked");
            // Sets a static flag and stores 14 in the PlayerPrefs key BrojBojankeIzDekora when
            // category 0's current element index is 1, otherwise 15. It then switches to the
            // coloring screen without calling SetOnEnd.
            KontrolaProtokaKrozEkrane.paliBojankeIzDekora = true;

            if (logicScript.getCurrentElementIndex(0) == 1)
            {
                PlayerPrefs.SetInt("BrojBojankeIzDekora", 14);
            }
            else
            {
                PlayerPrefs.SetInt("BrojBojankeIzDekora", 15);
            }
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBojanke();
        }
	}

    void OnDisable()
    {
        // Re-shows only the jaje objects OnEnable hid, then restores positions and calls SetOnEnd
        // and GetActiveData, as Exit does.
        if (jaje1Aktivno)
        {
            jaje1.SetActive(true);
        }
        if (jaje6Aktivno)
        {
            jaje6.SetActive(true);
        }
        ReturnObjects();
        logicScript.SetOnEnd ();
		logicScript.GetActiveData ();
	}

	void ClickDown(Transform button)
	{
		// Records the button to bounce on the next mouse release; Update plays it.
		animButtonOn = true;
		animatingTransform = button;
	}

	IEnumerator TestLocal()
	{
		// Refreshes the name text 0.2 seconds after the coroutine starts.
		yield return new WaitForSeconds (0.2f);
        SetElementText(logicScript.GetCurrentElementName());
	}

	void Update()
	{
		// Escape leaves the screen unless a dialog is open.
		if(Input.GetKeyUp(KeyCode.Escape) && !DialogsControl.dialogActive)
		{
			soundScript.PustiZvuk(0);
			Exit ();
		}
		
		if(Input.GetMouseButtonDown(0)) 
		{
			// On press, remember which button the hudCamera ray hits. A hit on anything else
			// leaves tempTransform as it was.
			Ray ray = hudCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				if(hit.transform==btn0)tempTransform=btn0;
				if(hit.transform==btn1)tempTransform=btn1;
				if(hit.transform==btn2)tempTransform=btn2;
				if(hit.transform==btn3)tempTransform=btn3;
				if(hit.transform==btn4)tempTransform=btn4;
				if(hit.transform==btnLeft)tempTransform=btnLeft;
				if(hit.transform==btnRight)tempTransform=btnRight;
				if(hit.transform==btnSelect)tempTransform=btnSelect;
				if(hit.transform==btnCoins)tempTransform=btnCoins;
				if(hit.transform==btnExit)tempTransform=btnExit;
			}
		}
		else if(Input.GetMouseButtonUp(0)) 
		{
			if(animButtonOn){
				// Rewinding to time 0 before Play restarts Bounce3 even while it is still running.
				animatingTransform.GetComponent<Animation> ()["Bounce3"].time = 0;
				animatingTransform.GetComponent<Animation> ().Play ("Bounce3");
				animButtonOn=false;
			}
			
			Ray ray = hudCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				// A release counts as a click only when it hits the transform recorded on press,
				// so dragging off a button cancels it.
				if(hit.transform==tempTransform)
				{
					// Buttons 0–4 open that category and step forward, while the arrows step
					// within the highlighted category. Each of these hides the palette first.
					if(hit.transform==btn0)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(0,NextOrPrev.next);
					}	
					if(hit.transform==btn1)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(1,NextOrPrev.next);
					}
					if(hit.transform==btn2)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(2,NextOrPrev.next);
					}
					if(hit.transform==btn3)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(3,NextOrPrev.next);
					}
					if(hit.transform==btn4)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(4,NextOrPrev.next);
					}
					if(hit.transform==btnLeft)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(activeButtonIndex,NextOrPrev.previous);
					}
					if(hit.transform==btnRight)
					{
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(activeButtonIndex,NextOrPrev.next);
					}
					if(hit.transform==btnSelect)
					{
						// The select button plays its own sounds inside ClickedSelectedButton.
						ClickedSelectedButton();
					}
					if(hit.transform==btnCoins)
					{
						soundScript.PustiZvuk(0);
						logicScript.SetOnEnd ();
						logicScript.GetActiveData ();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
					}
					if(hit.transform==btnExit)
					{
						soundScript.PustiZvuk(0);
						Exit ();
					}
				}
			}
		}
	}

	void Exit(){
		logicScript.SetOnEnd ();
		logicScript.GetActiveData ();
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
	}

	/// <summary>
	/// ResetOtherElements gets buttonIndex before the view changes. A forward step jumps to the
	/// next unseen element while the category has any, else to the next one; for example, with
	/// unseen elements in category 2, tapping btn2 shows one of those.
	/// </summary>
	public void ClickOnButton(int buttonIndex,NextOrPrev nextOrPrev)
	{
		logicScript.ResetOtherElements(buttonIndex);
        ButtonSetActive(buttonIndex);
		if (nextOrPrev == NextOrPrev.next) {
			if(logicScript.getUnseenElements(buttonIndex).Count>0)logicScript.ViewNextUnseenElement(buttonIndex);
			else logicScript.ViewNextElement(buttonIndex);
		} 
		else 
		{
			logicScript.ViewPrevElement(buttonIndex);
		}
        SetElementText(logicScript.GetCurrentElementName());
		// Badges and the select button are rebuilt after the view step, so they read logicScript's
		// state after it.
		CheckNewElements ();
        SetAppropriateSelectButton();
	}

	// Setuje dugmiće da budu pogodni za onog koji je aktivan
	private void ButtonSetActive( int buttonIndex )
	{	
		// buttonIndex must be a valid index into activeButtons.
		for (int i=0;i<activeButtons.Length; i++){
			activeButtons[i].SetActive(false);
		}
		activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }

	private void DeactivateColoringButtons(){
        coloringScript.gameObject.SetActive (false);
		forColoring.SetActive (false);
	}

	public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

	private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
	{
		// Palette length is read for the element the step would land on. The slider appears only
		// when there is more than one color, loaded with that element's colors and current color
		// index; otherwise it is hidden.
		int numColor = 0;
		if(nextOrPrev==NextOrPrev.next){
			numColor=logicScript.getColorPaletteLengthForNextElement(testCategoryIndex);
		}
		else{
			numColor=logicScript.getColorPaletteLengthForPreviousElement(testCategoryIndex);
		}
		if (numColor > 1 && nextOrPrev == NextOrPrev.next) 
		{
			Color[] pomocna = logicScript.getColorsForElement (testCategoryIndex, logicScript.getNextElementIndex (testCategoryIndex));
			coloringScript.GetComponent<SliderClickerRotational> ().Setuj_Vrednosti (pomocna, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getNextElementIndex(testCategoryIndex)));
			coloringScript.gameObject.SetActive (true);
			forColoring.SetActive (true);
        }
		else if(numColor>1 && nextOrPrev==NextOrPrev.previous) 
		{
			Color[] pomocna=logicScript.getColorsForElement(testCategoryIndex,logicScript.getPreviousElementIndex(testCategoryIndex));
			coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(pomocna,logicScript.getCurrentColorIndex(testCategoryIndex,logicScript.getPreviousElementIndex(testCategoryIndex)));
			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive (true);
		}
		else 
		{
			DeactivateColoringButtons();
		}
	}

	private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
	{
		// Re-views the current element first. The palette-length call receives the element index.
		logicScript.ViewElement (testCategoryIndex,logicScript.getCurrentElementIndex(testCategoryIndex));
		int numColor = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
		if (numColor > 1) 
		{
			Color[] pomocna = logicScript.getColorsForElement (testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
			coloringScript.GetComponent<SliderClickerRotational> ().Setuj_Vrednosti (pomocna,logicScript.getCurrentColorIndex(testCategoryIndex,logicScript.getCurrentElementIndex(testCategoryIndex)));
			coloringScript.gameObject.SetActive (true);
			forColoring.SetActive (true);
        }
		else
		{
			DeactivateColoringButtons();
		}
    }

    // Metod koji upisuje string na određene 2 pozicije za tekst
    public void SetElementText(string texttt)
    {
        ElementName.text= texttt;
        ElementNameFront.text= texttt;
    }

    public void SetAppropriateSelectButton()
    {
        // First match wins: Selected, LockedPainting, LockedUntil, Select, Premium (only without
        // the full game), then Buy. If none holds, the button keeps its previous state; a premium
        // element in the full game falls through to the Buy check.
        if (logicScript.IsCurrentElementSelected())
        {
            SetSelectButton(SelectButtonType.Selected);
        }
        else if (logicScript.IsCurrentElementPaintingLocked())
        {
            SetSelectButton(SelectButtonType.LockedPainting);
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

    public void SetSelectButton(SelectButtonType selectButtType)
    {
        // LockedUntil also writes the unlock level onto the button, and Buy writes the price.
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
        else if(selectButtType ==SelectButtonType.LockedPainting)
        {

            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedPainting);

        }
    }

    private void PrintColorArray(Color[] colorsForMenu){
        // Joins the colors, each preceded by a space, and logs them as one line.
        string printString = string.Empty;
        for (int i=0; i<colorsForMenu.Length; i++)
        {
            printString=printString + " " +colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : "+printString);
    }

}
