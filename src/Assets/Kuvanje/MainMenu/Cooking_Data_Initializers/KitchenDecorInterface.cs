/*
 * Runs the kitchen decor screen: on enable it shifts the room and table, hides jaje9 if it was
 * visible, shows the first category's active element and sets the name text, new-item badges and
 * select button from logicScript. Update turns mouse presses and releases, raycast through
 * HUDCamera, into button actions, and Escape into Exit. Category and arrow buttons go through
 * ClickOnButton, which changes the viewed element and then refreshes the text, badges and select
 * button. On disable the positions and jaje9 are restored and logicScript.SetOnEnd then
 * GetActiveData run.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class KitchenDecorInterface : MonoBehaviour {
	// da se sakrije jaje9
		public GameObject jaje9;
		/// <summary>
		/// Records that jaje9 was visible when the screen opened, so OnDisable shows it again only
		/// in that case.
		/// </summary>
		private bool jaje9Aktivno;
	
	
	public DressKitchen logicScript;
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

	private Transform tempTransform;

	private Transform animatingTransform;
	private bool animButtonOn = false;

	/// <summary>
	/// One highlight object per category button, indexed like btn0..btn4; ButtonSetActive leaves
	/// exactly one of them on.
	/// </summary>
	public GameObject[] activeButtons;
	/// <summary>
	/// The category the left and right arrows step through, set by ButtonSetActive.
	/// </summary>
	private int activeButtonIndex;
	public Transform ControlFlow;
	public Transform ControlCoins;
	/// <summary>
	/// Badges indexed by category, in the same order as the counts list returned by logicScript.
	/// </summary>
	public GameObject[] newItemBadges;

	public KontrolaZvuka soundScript;

	public Camera HUDCamera;

	public Transform kitchenRoom;
	public Transform kitchenTable;

	public TextMesh ElementName;
	public TextMesh ElementNameFront;

	public Transform coloringScript;
	public GameObject forColoring;

	private enum NextOrPrev {next, previous};
	public enum SelectButtonType {Selected, LockedUntil, Select, Premium, Buy};

	/// <summary>
	/// Offsets the room and table while the screen is open; ReturnObjects puts both back at the
	/// local origin.
	/// </summary>
	private void SetObjects(){
		kitchenRoom.localPosition = new Vector3(0, 0.44f, 0);
		kitchenTable.localPosition = new Vector3(0, -0.25f, 0f);
	}

	private void ReturnObjects(){
		kitchenRoom.localPosition = new Vector3(0, 0f, 0);
		kitchenTable.localPosition = new Vector3(0, 0f, 0f);
	}
	
	/// <summary>
	/// The element must be viewed before the name and select button are set, because both read
	/// logicScript's current element.
	/// </summary>
	private void OnEnable(){
		if (jaje9.activeInHierarchy) {
			jaje9Aktivno = true;
			jaje9.SetActive(false);
		}

		SetObjects();
		CheckNewElements();
		logicScript.ViewElement(0, logicScript.getActiveElementIndex(0));
		ButtonSetActive(0);

		SetElementText(logicScript.GetCurrentElementName());

		SetAppropriateSelectButton();


	}

	/// <summary>
	/// Hides every badge, then shows one per category with a positive unseen count and writes the
	/// count into the TextMesh on child 1, or on child 0 if child 1 has none. For example, counts
	/// [0, 3] leave badge 0 hidden and show badge 1 with "3". Each shown badge needs at least two
	/// children when child 1 has no TextMesh.
	/// </summary>
	public void CheckNewElements(){
		for (int i = 0; i < newItemBadges.Length; i++) {
			newItemBadges[i].gameObject.SetActive(false);
		}

	 	List<int> newElementsForActiveCategories = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();

	 	for (int indexKategorije = 0; indexKategorije < newElementsForActiveCategories.Count; indexKategorije++) {
	 		if (newElementsForActiveCategories[indexKategorije] > 0) {
	 			newItemBadges[indexKategorije].SetActive(true);

	 			if (newItemBadges[indexKategorije].transform.GetChild(1).GetComponent<TextMesh>() != null) {
	 				newItemBadges[indexKategorije].transform.GetChild(1).GetComponent<TextMesh>().text = newElementsForActiveCategories[indexKategorije].ToString();
	 			}
	 			else if (newItemBadges[indexKategorije].transform.GetChild(0).GetComponent<TextMesh>() != null) {
	 				newItemBadges[indexKategorije].transform.GetChild(0).GetComponent<TextMesh>().text = newElementsForActiveCategories[indexKategorije].ToString();
	 			}
	 		}
	 	}
	}

	/// <summary>
	/// The checks are separate ifs, not else-ifs, so after one branch changes the element's state a
	/// later check reads the new state.
	/// </summary>
	private void ClickedSelectedButton(){
		if (logicScript.IsCurrentElementSelect()) {
			if (logicScript.IsCurrentElementSelected()) {
				soundScript.PustiZvuk(0);
			}else{
				soundScript.PustiZvuk(26);
			}

			// Stores the viewed element as the category's active prop and saves that category's
			// data before the button is switched to Selected.
			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);

			KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
		}

		// A premium element without the full game opens the full-game purchase screen after
		// committing the current state.
		if (logicScript.IsCurrentElementPremium() && !(LevelKontroler.fullGame)) {
			soundScript.PustiZvuk(28);
			logicScript.SetOnEnd();
			logicScript.GetActiveData();
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
		}

		if (logicScript.IsCurrentElementBuyable()) {
			// The price is compared with the shared coin count. For example, a price of 50 with 40
			// coins opens the not-enough-coins dialog, and 60 coins leaves 10 after the purchase.
			if (logicScript.getCurrentElementPrice() <= CoinsKontroler.brojKoina) {
				soundScript.PustiZvuk(27);
				ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());

				// The element is marked bought before it is made active, so the purchase and the
				// selection are both stored.
				logicScript.SetCurrentElementBought();

				logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
				logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
				SetSelectButton(SelectButtonType.Selected);

				KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
			}else{
				soundScript.PustiZvuk(28);
				logicScript.SetOnEnd();
	    		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
			}
		}

		if (logicScript.IsCurrentElementLocked()) {
			soundScript.PustiZvuk(28);
		}
	}
	
	/// <summary>
	/// Reverses the OnEnable changes and commits the decor state, whichever way the screen was
	/// left.
	/// </summary>
	private void OnDisable(){
		if (jaje9Aktivno) {
			jaje9.SetActive(true);
		}
		DeactivateColoringButtons();
		ReturnObjects();
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
	}

	private void ClickDown(Transform button){
		animButtonOn = true;
		animatingTransform = button;
	}
	
	/// <summary>
	/// A press only records which button was hit; the action runs on release, and only if the
	/// release hits the same button, so dragging off a button cancels it.
	/// </summary>
	void Update(){

	    // Escape is ignored while a dialog is open, so it closes the dialog rather than this
	    // screen.
	    if (Input.GetKeyUp(KeyCode.Escape) && !DialogsControl.dialogActive) {
	    	soundScript.PustiZvuk(0);
	    	Exit();
	    }

		if(Input.GetMouseButtonDown(0))
		{
	
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
	
			if(Physics.Raycast (ray, out hit))
			{
	
			if (hit.transform == btn0) {
				tempTransform = btn0;
			}
			if (hit.transform == btn1) {
				tempTransform = btn1;
			}
			if (hit.transform == btn2){
				tempTransform = btn2;
			}
			if (hit.transform == btn3) {
				tempTransform = btn3;
			}
			if (hit.transform == btn4) {
				tempTransform = btn4;
			}
			if (hit.transform == btnLeft) {
				tempTransform = btnLeft;
			}
			if (hit.transform == btnRight) {
				tempTransform = btnRight;
			}
			if (hit.transform == btnSelect) {
				tempTransform = btnSelect;
			}
			if (hit.transform == btnCoins) {
				tempTransform = btnCoins;
			}
			if (hit.transform == btnExit) {
				tempTransform = btnExit;
			}
	
			}
			
		}else if (Input.GetMouseButtonUp(0)) {
			// Replays the bounce animation from the start on the button that ClickDown marked.
			if (animButtonOn) {
				animatingTransform.GetComponent<Animation>()["Bounce3"].time = 0;
				animatingTransform.GetComponent<Animation>().Play("Bounce3");
				animButtonOn = false;
			}

			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
	
			if(Physics.Raycast (ray, out hit))
			{
	
				if (hit.transform == tempTransform) {
					if (hit.transform == btn0) {
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(0, NextOrPrev.next);
					}
					if (hit.transform == btn1) {
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(1, NextOrPrev.next);
					}
					if (hit.transform == btn2){
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(2, NextOrPrev.next);
					}
					// The coloring check runs after ClickOnButton because ReturnIsColorableElement
					// reads the element just viewed.
					if (hit.transform == btn3) {
						soundScript.PustiZvuk(0);
						ClickOnButton(3, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement()) {
							ActivateColoringButtons(3, NextOrPrev.next);
						}else{
							DeactivateColoringButtons();
						}
					}
					if (hit.transform == btn4) {
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(4, NextOrPrev.next);
					}
					// The arrows step within the highlighted category and show the palette for the
					// current category when its new element can be colored.
					if (hit.transform == btnLeft) {
						soundScript.PustiZvuk(0);
						ClickOnButton(activeButtonIndex, NextOrPrev.previous);
						if (logicScript.ReturnIsColorableElement()) {
							ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
						}else{
							DeactivateColoringButtons();
						}
					}
					if (hit.transform == btnRight) {
						soundScript.PustiZvuk(0);
						ClickOnButton(activeButtonIndex, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement()) {
							ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
						}else{
							DeactivateColoringButtons();
						}
					}
					if (hit.transform == btnSelect) {
						ClickedSelectedButton();
					}
					// Commits the current state before switching to the coin shop.
					if (hit.transform == btnCoins) {
						soundScript.PustiZvuk(0);
						logicScript.SetOnEnd();
						logicScript.GetActiveData();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
					}
					if (hit.transform == btnExit) {
						soundScript.PustiZvuk(0);
						Exit();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Commits the current state before returning to the previous room; the Escape key and btnExit
	/// both end here.
	/// </summary>
	private void Exit(){
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
	}

	/// <summary>
	/// Resets the other categories first, then moves forward preferring elements not yet seen, or
	/// moves back. The badges are recounted afterward, because viewing an element can change the
	/// unseen counts.
	/// </summary>
	private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev){
		logicScript.ResetOtherElements(buttonIndex);
		ButtonSetActive(buttonIndex);

		if (nextOrPrev == NextOrPrev.next) {
			if (logicScript.getUnseenElements(buttonIndex).Count > 0) {
				logicScript.ViewNextUnseenElement(buttonIndex);
			}else{
				logicScript.ViewNextElement(buttonIndex);
			}
		}else{
			logicScript.ViewPrevElement(buttonIndex);
		}

		SetElementText(logicScript.GetCurrentElementName());



		CheckNewElements();

		SetAppropriateSelectButton();
	}

	/// <summary>
	/// The order sets priority: selected, then locked, then selectable, then premium without the
	/// full game, then buyable. If no case matches, the button keeps its previous state.
	/// </summary>
	public void SetAppropriateSelectButton(){
		if (logicScript.IsCurrentElementSelected()) {
			SetSelectButton(SelectButtonType.Selected);
		}else if (logicScript.IsCurrentElementLocked()) {
			SetSelectButton(SelectButtonType.LockedUntil);
		}else if (logicScript.IsCurrentElementSelect()) {
			SetSelectButton(SelectButtonType.Select);
		}else if (logicScript.IsCurrentElementPremium() && !(LevelKontroler.fullGame)) {
			SetSelectButton(SelectButtonType.Premium);
		}else if (logicScript.IsCurrentElementBuyable()) {
			SetSelectButton(SelectButtonType.Buy);
		}
	}

	/// <summary>
	/// Maps this class's button type onto SelectButtonInterface's; LockedUntil also writes the
	/// unlock level and Buy writes the price.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType){
		if (selectButtType == SelectButtonType.Selected) {
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
		}else if (selectButtType == SelectButtonType.LockedUntil) {
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
				btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}else if (selectButtType == SelectButtonType.Select) {
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}else if (selectButtType == SelectButtonType.Premium) {
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}else if (selectButtType == SelectButtonType.Buy) {
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
	}
	
	public void SetElementText(string texttt){
		ElementName.text = texttt;
		ElementNameFront.text = texttt;
	}

	/// <summary>
	/// buttonIndex must be inside activeButtons, or indexing throws after all highlights have been
	/// turned off.
	/// </summary>
	private void ButtonSetActive(int buttonIndex){
		for (int i = 0; i < activeButtons.Length; i++) {
			activeButtons[i].SetActive(false);
		}

		activeButtons[buttonIndex].SetActive(true);
		activeButtonIndex = buttonIndex;
	}

	private void DeactivateColoringButtons(){
		coloringScript.gameObject.SetActive(false);
		forColoring.SetActive(false);
	}

	/// <summary>
	/// Applies colorIndex to the element currently shown in the current category.
	/// </summary>
	public void ColorStuff(int colorIndex){

		logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);

	}
	/// <summary>
	/// Loads the palette and the element's current color index into the SliderClickerRotational,
	/// then shows it and forColoring.
	/// </summary>
	private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev){
		int squareDimLength = 0;

		squareDimLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

		Color[] colors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

		coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));

		coloringScript.gameObject.SetActive(true);
		forColoring.SetActive(true);
	}

	/// <summary>
	/// Views the category's current element and shows the palette only when it has more than one
	/// color; with one or none, the coloring controls are hidden.
	/// </summary>
	private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex){
		logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
		int squareDimLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
		
		if (squareDimLength > 1) {
			Color[] colors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

			coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));

			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive(true);
		}else{
			DeactivateColoringButtons();
		}
	}
}
