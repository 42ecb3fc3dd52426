/*
 * Drives the dress-up screen by casting rays from HUDCamera at its buttons and turning each
 * completed tap into category or arrow navigation, a select or buy action, a coloring choice or a
 * switch to another screen. Every action goes through logicScript, which holds the current
 * category and element. Afterwards the screen refreshes the element name, the select button state,
 * the highlighted category button and the new-item badges. A press is stored at mouse down and
 * acted on only if the mouse-up ray hits the same transform, and activeButtonIndex records the
 * highlighted category so the arrows page within it. OnDisable, Exit and the coins button each
 * call SetOnEnd and then GetActiveData on logicScript before leaving.
 */
using UnityEngine;
using System.Collections;

public class CharacterDressUpInterface : MonoBehaviour {

	/// <summary>
	/// Direction handed to the click handlers: previous always calls ViewPrevElement, while next
	/// first shows an unseen element if the category has any, and otherwise steps forward.
	/// </summary>
	public enum NextOrPrev {next, previous}
	
	public DressCharacter logicScript;
	
	/// <summary>
	/// Raycast targets; on release, btn0 to btn5 open categories 0 to 5 through
	/// ClickOnNonCostumesButton.
	/// </summary>
	public Transform btn0;
	public Transform btn1;
	public Transform btn2;
	public Transform btn3; 
	public Transform btn4; 
	public Transform btn5;
	public Transform btn6;
	public Transform btnLeft; 
	public Transform btnRight;
	public Transform btnExit;
	public Transform btnSelect;
	public Transform btnCoins;
    public Transform btnNailSaloon;
    public Transform btnSminkanje;
	public Transform coloringScript;
	public GameObject forColoring;

	/// <summary>
	/// Static, so every instance shares one value; Exit puts it into
	/// BeetweenScenesManager.sceneToLoad as the scene to return to.
	/// </summary>
	public static int dressOtvorenIz=24;
	/// <summary>
	/// Transform hit at mouse down; a release acts only when its own hit equals this. It is not
	/// cleared after a release.
	/// </summary>
	private Transform tempTransform; 
	/// <summary>
	/// Set together with animButtonOn by ClickDown; on the next mouse up, Bounce3 is rewound to
	/// time 0 and played on it, then the flag is cleared.
	/// </summary>
	private Transform animatingTransform;
	private bool animButtonOn = false;
	/// <summary>
	/// Highlight objects indexed by button number; ButtonSetActive leaves exactly one of them
	/// active.
	/// </summary>
	public GameObject[] activeButtons;
	/// <summary>
	/// Indexed in parallel with the list of unseen-element counts from logicScript, so it needs at
	/// least as many entries as that list.
	/// </summary>
	public GameObject[] newItemBadges;
	/// <summary>
	/// Category whose highlight is shown; the left and right arrows pass it back to
	/// ClickOnNonCostumesButton so they page inside that category.
	/// </summary>
	private int activeButtonIndex;
	
	private bool firstTime = true;

	public KontrolaZvuka soundScript;
	public GameObject loader;


	
	public KontrolaAnimacija animacije;
	
	public Animator mainCamAnim;
	
	public Transform jaje2;
	public Transform jaje5;

    public GameObject dugmeManikir;
    public GameObject dugmeSminkanje;
	
	/// <summary>
	/// Mirrors the camera Animator's isZoomed bool. Only category 2 sets it true, and while it is
	/// true ProbajAnimaciju starts nothing.
	/// </summary>
	private bool isZoomed = false;
	
	public TextMesh ElementName;
	public TextMesh ElementNameFront;

	public Transform ControlFlow;
	public Transform ControlCoins;
	public Camera HUDCamera;
	
    /// <summary>
    /// Gate for the styling animation: false from the moment MenjaStajling is started until 10
    /// seconds later.
    /// </summary>
    bool mozeAnimacijaMenjaStajling=true;
    /// <summary>
    /// Clears the gate, starts the animation and reopens the gate after 10 seconds, so
    /// ProbajAnimaciju can fire it at most once in that window.
    /// </summary>
    IEnumerator PustiMenjaStajlinge()
    {
		mozeAnimacijaMenjaStajling=false;
        animacije.MenjaStajling();
        yield return new WaitForSeconds(10f);
		mozeAnimacijaMenjaStajling=true;
		
    }

    void OnEnable()
    {
        // The two room buttons are shown only when both static flags are false; if either is set,
        // both are hidden.
        if (!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe)
        {
            dugmeManikir.SetActive(true);
            dugmeSminkanje.SetActive(true);
        }
        else
        {
            dugmeManikir.SetActive(false);
            dugmeSminkanje.SetActive(false);
        }

        // The zoom is reset on every enable so the camera never opens zoomed in on category 2.
        isZoomed = false;
        mainCamAnim.SetBool("isZoomed", false);

        // Started directly, without the gate check that ProbajAnimaciju makes.
        StartCoroutine("PustiMenjaStajlinge");
        // Vidi da li ima novih elemenata u buticima i postavi barid
        CheckNewElements();

        // A stored costumeSelected of 1 opens in costume mode. Any other value opens category 0 at
        // its current element, with its coloring controls.
        if (PlayerPrefs.GetInt("costumeSelected", 0)==1)
        {
            ActivateArrows();
            Debug.Log("costume selected");
            MarkCostumesButton();
        }
        else
        {
            ActivateArrows();
            Debug.Log("costume not selected");
            logicScript.ViewElement(0, logicScript.getCurrentElementIndex(0));
            MarkNonCostumesButton(0);
        }
    }

	
	void ProbajAnimaciju()
	{
		if(mozeAnimacijaMenjaStajling && !isZoomed)
		{
			StartCoroutine("PustiMenjaStajlinge");
		}
	}
	
    // Proveri da li ima novih elemenata i resetuj bredje, ako ih ima
    void CheckNewElements()
    {
        // Every badge is hidden first, so a category whose count is now zero loses a badge shown
        // earlier.
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        
        System.Collections.Generic.List<int> results = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < results.Count; i++)
        {
            // Example: a result list of [0, 3] leaves badge 0 hidden and shows badge 1 with the
            // text 3.
            if (results[i]>0)
            {
				newItemBadges[i].SetActive(true);

                // The count goes on child 1 if that child has a TextMesh, and otherwise on child
                // 0. Child 1 is read first, so each badge needs at least two children.
                if(newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>()!=null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = results[i].ToString();
                }
                else if(newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>()!=null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = results[i].ToString();
                }
            }
        }
    }
	
	
	void ClickedSelectedButton()
	{
        // Checks run in a fixed order: an owned element first, then the Easter lock, the special
        // lock, premium without the full game, and finally buyable. Only the first match acts.
        if (logicScript.IsCurrentElementSelect())
        {
            // The sound is chosen before activation, so the element that is already worn plays
            // sound 0 and a newly chosen one plays sound 1.
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiLoop(0);
            }
            else
            {
                soundScript.PustiLoop(1);
            }

            // Categories 4 and 5 build a key from the category and element, for example
            // ObukaoElement:4__7. The key is sent as a message to the object named Komunikacija
            // and then stored in PlayerPrefs, so each key is reported only once.
            if (logicScript.getCurrentCategoryIndex() == 4 || logicScript.getCurrentCategoryIndex() == 5)
            {
                string stringForFlurry = "ObukaoElement:" + logicScript.getCurrentCategoryIndex().ToString() + "__" + logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex());

                if(!PlayerPrefs.HasKey(stringForFlurry))
                {
                    if(GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj",stringForFlurry);
                    }
                    PlayerPrefs.SetString(stringForFlurry,"aaaa");
                }

            }

            // Activating the prop comes before saving the category data and marking the button
            // Selected, so the saved data and the button reflect the new choice.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);

            // Static flag raised on both the select and the buy path.
            KontrolaAnimacija.PromenioOutfit = true;
        }
        else if (logicScript.IsCurrentElementEasterLocked())
        {
            soundScript.PustiLoop(3);
        }
        else if (logicScript.IsCurrentElementSpecialLocked())
        {
            soundScript.PustiLoop(3);
        }
        else if (logicScript.IsCurrentElementPremium() && !LevelKontroler.fullGame)
        {
            soundScript.PustiLoop(3);
            // A premium element without the full game opens the full-game purchase screen.
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            // The price is compared with the coin count, inclusive: with 50 coins, a price of 50
            // buys the element and a price of 51 opens the coin shop.
            if (logicScript.getCurrentElementPrice() <= CoinsKontroler.brojKoina)
            {
                if(logicScript.getCurrentCategoryIndex()==4 || logicScript.getCurrentCategoryIndex()==5)
                {
                    string stringForFlurry = "ObukaoElement:" + logicScript.getCurrentCategoryIndex().ToString() + "__" + logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex());

                    if(!PlayerPrefs.HasKey(stringForFlurry))
                    {
                        if(GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj",stringForFlurry);
                        }
						Debug.Log ("pomocniString");
                        PlayerPrefs.SetString(stringForFlurry,"aaaa");
                    }
                }
				soundScript.PustiLoop(2);
                // Coins are taken before the element is marked bought, and both happen before it
                // is activated exactly as on the select path.
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);

                KontrolaAnimacija.PromenioOutfit = true;

            }
            else
            {
                soundScript.PustiLoop(3);
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                // otvori shop za coins, da kupi coins...
            }
        }

        // This check is not part of the else-if chain above and runs after whichever branch was
        // taken, so a locked element always ends with sound 3 here.
        if (logicScript.IsCurrentElementLocked())
        {
            soundScript.PustiLoop(3);
        }	
    }
	
	
	void OnDisable()
	{
		// The current choices are saved when the screen is disabled, in the same order used by
		// Exit and the coins button.
		logicScript.SetOnEnd();
        logicScript.GetActiveData();
	}
	
	
	/// <summary>
	/// Mapped one-to-one onto SelectButtonInterface types in SetSelectButton. LockedUntil becomes
	/// LockedUntilLevel and SpecialLocked becomes LockedSpecial.
	/// </summary>
	public enum SelectButtonType {Selected = 0, LockedUntil = 1, Select = 2, Premium = 3, Buy = 4, SpecialLocked = 5, LockedEaster = 6}
	
	
	
	/// <summary>
	/// Costume mode hides every non-costume element and the coloring controls, and highlights
	/// button 0.
	/// </summary>
	void MarkCostumesButton()
	{
		logicScript.ActivateCostumes();
		logicScript.DeactivateAllButCostumes();
		DeactivateColoringButtons();
		ButtonSetActive(0);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}


	/// <summary>
	/// The reverse of costume mode: costumes are hidden and the coloring controls are set up for
	/// categoryIndex.
	/// </summary>
	void MarkNonCostumesButton(int categoryIndex)
	{
		logicScript.ActivateAllButCostumes();
		logicScript.DeactivateCostumes();
		ActivateColoringButtonsForCurrentElement(categoryIndex);
		ButtonSetActive(categoryIndex);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}
	
	
	
	
	/// <summary>
	/// Always leaves costume mode, then steps through category 0 in the given direction.
	/// </summary>
	void ClickOnCostumesButton(NextOrPrev nextOrPrev)
	{
		logicScript.ChangeSelectedCostumes(false);
		ActivateArrows();
			
		logicScript.ResetElements();
		if(nextOrPrev == NextOrPrev.next)
		{
			if(logicScript.getUnseenElements(0).Count>0)
				logicScript.ViewNextUnseenElement(0);
			else
				logicScript.ViewNextElement(0);
		}
		else
		{
			logicScript.ViewPrevElement(0);
			// Going backward skips index 0: from index 1, one step lands on 0, so a second step
			// moves past it.
			if(logicScript.getCurrentElementIndex(0)==0)
				logicScript.ViewPrevElement(0);
			
		}
		ButtonSetActive(0);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
		CheckNewElements();
	}
	
	
	
	public void ClickOnNonCostumesButton(int categoryIndex, NextOrPrev nextOrPrev)
	{
        // Only category 2 zooms the camera; every other category zooms it back out.
        if (categoryIndex == 2)
        {
            isZoomed = true;
            mainCamAnim.SetBool("isZoomed", true);
        }
        else
        {
            isZoomed = false;
            mainCamAnim.SetBool("isZoomed", false);
        }

	
		// Tried before the category changes, and skipped while zoomed because isZoomed was set
		// just above.
		ProbajAnimaciju();
		// Category 5 turns costume selection on. Categories 1 and 2 turn it off only when the
		// stored costumeSelected is 0, and all other categories turn it off.
		if(categoryIndex==5)
			logicScript.ChangeSelectedCostumes(true);
		else if(categoryIndex==1 || categoryIndex==2)
		{
			if(PlayerPrefs.GetInt("costumeSelected",0)==0)
				logicScript.ChangeSelectedCostumes(false);
		}
		else
			logicScript.ChangeSelectedCostumes(false);
		ActivateArrows();
		logicScript.ResetElements();
		// Compared before logicScript moves to the new category. A new category resets the old one
		// and opens on its first unseen element, or on its current element if none is unseen.
		if(categoryIndex != logicScript.getCurrentCategoryIndex())
		{
			logicScript.ResetCategory(logicScript.getCurrentCategoryIndex());
			
			if(logicScript.getUnseenElements(categoryIndex).Count>0)
				logicScript.ViewNextUnseenElement(categoryIndex);
			else
				logicScript.ViewElement(categoryIndex, logicScript.getCurrentElementIndex(categoryIndex));
		}
		else
		{
			// The same category, reached through its own button or an arrow, just steps in the
			// given direction.
			if(nextOrPrev == NextOrPrev.next)
			{
				if(logicScript.getUnseenElements(categoryIndex).Count>0)
					logicScript.ViewNextUnseenElement(categoryIndex);
				else
					logicScript.ViewNextElement(categoryIndex);
			}
			else
				logicScript.ViewPrevElement(categoryIndex);
		}
		ButtonSetActive(categoryIndex);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
		CheckNewElements();
	}
	
	
	
	/// <summary>
	/// Hides the arrows, shows a new element of category 5 with its coloring controls, and
	/// highlights button 6 instead of button 5.
	/// </summary>
	void ClickOnEyeColorButton()
	{
		DeActivateArrows();
		logicScript.ResetElements();
		logicScript.ResetCategory(logicScript.getCurrentCategoryIndex());
		logicScript.ViewNextNewElement(5);
		ActivateColoringButtonsForCurrentElement(5);
		ButtonSetActive(6);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
		CheckNewElements();
	}
	
	
	
	void DeActivateArrows()
	{
		btnLeft.gameObject.SetActive(false);
		btnRight.gameObject.SetActive(false);
	}
	
	
	
	void ActivateArrows()
	{
		btnLeft.gameObject.SetActive(true);
		btnRight.gameObject.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Every highlight is turned off and then only buttonIndex is turned on; buttonIndex must be a
	/// valid index into activeButtons.
	/// </summary>
	void ButtonSetActive(int buttonIndex)
	{
		for(int i = 0; i<activeButtons.Length;i++ )
		{
			activeButtons[i].SetActive(false);
		}
		
		activeButtons[buttonIndex].SetActive(true);
		activeButtonIndex = buttonIndex;
	}
	
	
	
	

	
	
	void DeactivateColoringButtons()
	{
		coloringScript.gameObject.SetActive(false);
		forColoring.SetActive(false);
	}
	
	
	

	/// <summary>
	/// Applies colorIndex to the current element of the current category.
	/// </summary>
	public void ColorStuff(int colorIndex)
	{
		logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex); 
	}
	
	
	
	
	
	void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
	{
		// The element is viewed first so that the palette lookup and the current color index refer
		// to the element on screen.
		logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
		int colorPaletteLengthForCurrentElement = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
		// Controls appear only for a palette of two or more colors; a palette of one or zero hides
		// them.
		if(colorPaletteLengthForCurrentElement>1)
		{
			Color[] colorsForMenu  = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
			coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive(true);
		}
		else
		{
			DeactivateColoringButtons();
		}
	}
	
	

	
	/// <summary>
	/// Both text meshes always receive the same string.
	/// </summary>
	public void SetElementText(string texttt)
	{
		ElementName.text = texttt;
		ElementNameFront.text = texttt;
	}
	
	
	
	void ClickDown(Transform button)
	{
		animButtonOn = true;
		animatingTransform = button;
	}
	
	
	
	/// <summary>
	/// Precedence runs Selected, Select, SpecialLocked, LockedEaster, LockedUntil, Premium (only
	/// without the full game), then Buy. If nothing matches, the button keeps its last state.
	/// </summary>
	public void SetAppropriateSelectButton()
	{
		if(logicScript.IsCurrentElementSelected())
			SetSelectButton(SelectButtonType.Selected);
		else if (logicScript.IsCurrentElementSelect())
			SetSelectButton(SelectButtonType.Select);
		else if (logicScript.IsCurrentElementSpecialLocked())
			SetSelectButton(SelectButtonType.SpecialLocked);
		else if (logicScript.IsCurrentElementEasterLocked())
			SetSelectButton(SelectButtonType.LockedEaster);
		else if (logicScript.IsCurrentElementLocked())
			SetSelectButton(SelectButtonType.LockedUntil);
		else if (logicScript.IsCurrentElementPremium() && !LevelKontroler.fullGame)
			SetSelectButton(SelectButtonType.Premium);
		else if (logicScript.IsCurrentElementBuyable())
			SetSelectButton(SelectButtonType.Buy);
	}
	
	
	public void SetSelectButton(SelectButtonType selectButtType)
	{
		if(selectButtType == SelectButtonType.Selected)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
		}
		else if(selectButtType == SelectButtonType.LockedUntil)
		{
			// Only the level-locked state also sets the unlock level text, and only Buy also sets
			// the price text.
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}
		else if(selectButtType == SelectButtonType.Select)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}
		else if(selectButtType == SelectButtonType.Premium)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}
		else if(selectButtType == SelectButtonType.Buy)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
		else if (selectButtType == SelectButtonType.SpecialLocked)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedSpecial);
		}
		else if (selectButtType == SelectButtonType.LockedEaster)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedEaster);
		}
		
	}
	
	
	
	
	
	void Update ()
	{
		// Escape is ignored while DialogsControl.dialogActive is set; otherwise it plays sound 0
		// and exits.
		if(Input.GetKeyUp(KeyCode.Escape) && !DialogsControl.dialogActive) 
		{ 
			soundScript.PustiLoop (0);
			Exit (); 
		}

		// Mouse up is inside the else, so when the button goes down and up in the same frame only
		// the press is handled.
		if (Input.GetMouseButtonDown(0))
		{
			Ray rayPressed = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitButtDown;
			 
			// Only records which button was pressed; nothing happens until the release.
			if(Physics.Raycast(rayPressed,out hitButtDown))
			{
				if(hitButtDown.transform == btn0)
				{
					tempTransform = btn0;
				}
				if(hitButtDown.transform == btn1)
				{
					tempTransform = btn1;
				}
				
				if(hitButtDown.transform == btn2)
				{	
					tempTransform = btn2;
				}
				
				if(hitButtDown.transform == btn3)
				{	
					tempTransform = btn3;
				}
				
				if(hitButtDown.transform == btn4)
				{
					tempTransform = btn4;
				}
				
				if(hitButtDown.transform == btn5)
				{	
					tempTransform = btn5;
				}
				
				if(hitButtDown.transform == btn6)
				{
					tempTransform = btn6;
				}	
				
				if(hitButtDown.transform == btnLeft)
				{
				    tempTransform = btnLeft;
				}
				if(hitButtDown.transform == btnRight)
				{	
				    tempTransform = btnRight;
				}
				
				if(hitButtDown.transform == btnSelect)
				{
					tempTransform = btnSelect;
				}
				if(hitButtDown.transform == btnCoins)
				{
					tempTransform = btnCoins;
				}
				if(hitButtDown.transform == btnExit)
				{
					tempTransform = btnExit;
				}
				if(hitButtDown.transform == btnNailSaloon)
				{
					tempTransform = btnNailSaloon;
				}
				if(hitButtDown.transform == btnSminkanje)
				{
					tempTransform = btnSminkanje;
				}
				if(hitButtDown.transform == jaje2)
				{	
					tempTransform = jaje2;
				}
				
				if(hitButtDown.transform == jaje5)
				{	
					tempTransform = jaje5;
				}
			}

		}
		else if(Input.GetMouseButtonUp(0)) 
		{
			if (animButtonOn == true)
			{
				// The bounce plays on release whether or not the release hits anything.
				// animatingTransform needs an Animation with a Bounce3 clip.
				animatingTransform.GetComponent<Animation>()["Bounce3"].time = 0f;
				animatingTransform.GetComponent<Animation>().Play("Bounce3");
				animButtonOn = false;
			}
			
			
			
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitState;
	
			if (Physics.Raycast(ray,out hitState))
			{
				// A release acts only on the transform that was pressed, so sliding off a button
				// cancels it.
				if(hitState.transform == tempTransform )
					{
						if(hitState.transform == btn0)
						{
							soundScript.PustiLoop(0);
                            ClickOnNonCostumesButton(0,NextOrPrev.next);
						}
						if(hitState.transform == btn1)
						{
							soundScript.PustiLoop(0);
							ClickOnNonCostumesButton(1,NextOrPrev.next);
						}
						
						if(hitState.transform == btn2)
						{	
							soundScript.PustiLoop(0);
							ClickOnNonCostumesButton(2,NextOrPrev.next);
						}
						
						if(hitState.transform == btn3)
						{	
							soundScript.PustiLoop(0);
							ClickOnNonCostumesButton(3,NextOrPrev.next);
						}
						
						if(hitState.transform == btn4)
						{
							soundScript.PustiLoop(0);
							ClickOnNonCostumesButton(4,NextOrPrev.next);
						}
						
						if(hitState.transform == btn5)
						{
							soundScript.PustiLoop(0);
							
							ClickOnNonCostumesButton(5,NextOrPrev.next);
						}
						
						// The arrows reuse the highlighted category; because it equals the current
						// category, ClickOnNonCostumesButton steps within it instead of switching.
						if(hitState.transform == btnLeft)
						{
							soundScript.PustiLoop(0);
							ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.previous);
						}
						if(hitState.transform == btnRight)
						{	
							soundScript.PustiLoop(0);
							ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.next);
						}
												
						// No click sound is played here, because ClickedSelectedButton picks its
						// own sound from the element's state.
						if(hitState.transform == btnSelect)
						{
							ProbajAnimaciju();
							ClickedSelectedButton();
						}
						if(hitState.transform == btnCoins)
						{
							soundScript.PustiLoop(0);
							// Choices are saved, as on exit, before the coin shop opens.
							logicScript.SetOnEnd();
							logicScript.GetActiveData();
							ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
						}
						if(hitState.transform == btnExit)
						{
							soundScript.PustiLoop(0);
							Exit();
						}
						if(hitState.transform == btnNailSaloon)
						{
							if(GameObject.Find("Komunikacija")!=null)
							{
								GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "uzlazak_u_nail_salon_iz_dressupa");
							}
							soundScript.PustiLoop(0);
							ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().ManikirSoba();
						}
                        if (hitState.transform == btnSminkanje)
                        {
							if(GameObject.Find("Komunikacija")!=null)
							{
								GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "uzlazak_u_Sminkanje_salon_iz_dressupa");
							}
                            soundScript.PustiLoop(0);
							// The static flag is cleared before the switch, marking that this room
							// was entered from the dress-up screen.
							TexturePainter.usaoUSminkanjeIzDnevne = false;
                            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().SminkanjeSoba();
                        }
						if(hitState.transform == jaje2)
						{	
							// Each jaje button does nothing unless an object named EasterKontrola
							// exists.
							if(GameObject.Find("EasterKontrola")!=null)
							{
								GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(2);
							}
						}
						
						if(hitState.transform == jaje5)
						{	
							if(GameObject.Find("EasterKontrola")!=null)
							{
								GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(5);
							}
						}
					}    
			}
	
			
		}

	
	}
	
	void Exit()
	{
		// Choices are saved first, then the target scene is set, and the loader is activated last.
		logicScript.SetOnEnd();
        logicScript.GetActiveData();
        int ciklus = PlayerPrefs.GetInt("VelicinaPande", 6);

        if(ciklus < 4)
        {
            BeetweenScenesManager.sceneToLoad = dressOtvorenIz;
        }
        else
        {
            BeetweenScenesManager.sceneToLoad = dressOtvorenIz;
        }

        loader.SetActive(true);
    }
	
	
	/// <summary>
	/// Builds a space-separated list of the colors, with a leading space, and writes it to the log
	/// in one line.
	/// </summary>
	void PrintColorArray(Color[] colorsForMenu)
	{
		string colorsInArray = string.Empty;
		for (int i = 0; i < colorsForMenu.Length; i++) 
		{
			colorsInArray = colorsInArray + " " + colorsForMenu[i].ToString();
		}
		
		Debug.Log("lista boja je : " + colorsInArray);
	}


}
