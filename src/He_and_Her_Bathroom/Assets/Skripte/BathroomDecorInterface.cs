/*
 * Runs the bathroom decor screen on top of logicScript, which holds categories, elements, prices
 * and colours. OnEnable hides jaje3 if it was showing, notifies the mirror and shower controllers,
 * raises bathroom3d and shows category 0. In Update, a click is a mouse press and release that hit
 * the same listed button, with tempTransform carrying the pressed button between frames. Category
 * and arrow buttons step through elements, and the select button selects, buys or opens a dialog
 * depending on the element's state. After each change the name text, new-item badges and
 * select-button look are refreshed, and leaving writes data back through SetOnEnd and
 * GetActiveData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BathroomDecorInterface : MonoBehaviour {

	public GameObject jaje3;
	/// <summary>
	/// Records whether OnEnable hid jaje3, so OnDisable re-activates it only in that case.
	/// </summary>
	private bool jaje3Aktivno;

	public DressBathRoom logicScript;
	public Transform btn0;
	public Transform btn1;
	public Transform btn2;
	public Transform btn3;
	public Transform btn4;
	public Transform btn5;
	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnExit;
	public Transform btnSelect;
	public Transform btnCoins;
	public Transform coloringScript;
	public GameObject forColoring;
	private bool firstTime = true;

	/// <summary>
	/// Button recorded on mouse press; a later release counts as a click only when it hits this
	/// same transform.
	/// </summary>
	private Transform tempTransform;
	/// <summary>
	/// Set with animButtonOn by ClickDown; on the next mouse release the Bounce3 clip on this
	/// transform restarts from time 0 and the flag clears, giving one bounce per ClickDown.
	/// </summary>
	private Transform animatingTransform;
	private bool animButtonOn;

	public Transform ControlFlow;
	public Transform ControlCoins;

	/// <summary>
	/// One badge per category, matched by index to the counts from
	/// GetCategoryIndecesAndElementsNumberForUnseenElements, so this array must be at least as long
	/// as that list.
	/// </summary>
	public GameObject[] newItemBadges;

	public KontrolaZvuka soundScript;
		
	public Camera HUDCamera;
	
	public Transform bathroom3d;
	public GameObject mirorrsControll;
	public GameObject showerControll;

	public Transform vrataWc;

	/// <summary>
	/// Highlight object per category; ButtonSetActive leaves exactly one active and stores its
	/// index for the left and right arrows.
	/// </summary>
	public  GameObject[] activeButtons;
	private int activeButtonIndex;

	public TextMesh ElementName;
	public TextMesh ElementNameFront;

	void OnEnable(){

		if(jaje3.activeInHierarchy){

			jaje3Aktivno = true;
			jaje3.SetActive(false);
		}

		mirorrsControll.SendMessage("UpaljenDecor",SendMessageOptions.DontRequireReceiver);
		showerControll.SendMessage("UpaljenDecor",SendMessageOptions.DontRequireReceiver);

		CheckNewElements();

		bathroom3d.localPosition = new Vector3(0f,3.57f,0f);
		
		// Shows category 0's active element and highlights its button before the name and select
		// button are read, since both read logicScript's current element.
		logicScript.ViewElement(0, logicScript.getActiveElementIndex(0));
		ButtonSetActive(0);
		DeactivateColoringButtons();

		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}
 /// <summary>
 /// Screen-side states; SetSelectButton maps each to SelectButtonInterface's own enum, LockedUntil
 /// becoming LockedUntilLevel.
 /// </summary>
 public enum SelectButtonType{
      Selected,
      LockedUntil,
      Select,
      Premium,
      Buy
  }
	/// <summary>
	/// Shared by both raycasts in Update; each cast overwrites it.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Hides every badge, then shows badge i with its count when entry i is above zero, e.g. counts
	/// [0, 3] leave badge 0 hidden and show "3" on badge 1. The count goes into child 1's TextMesh
	/// when it has one, otherwise into child 0's.
	/// </summary>
	public void CheckNewElements(){
		
		for(int i =0; i<newItemBadges.Length;i++){
			newItemBadges[i].gameObject.SetActive(false);
		}

		List<int> indexekategorija = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();

		for(int i = 0; i < indexekategorija.Count; i++){

			if(indexekategorija[i] > 0){

				newItemBadges[i].SetActive(true);

				if(newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null){

					newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = indexekategorija[i].ToString();

				} else if(newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null){

					newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = indexekategorija[i].ToString();
				}
				
			}
		}
	}

	/// <summary>
	/// The state checks are separate ifs, not else-ifs, so an element matching several states runs
	/// every matching branch.
	/// </summary>
	void ClickedSelectedButton(){
		
		if(logicScript.IsCurrentElementSelect()){
			
			// Sound 0 for an element already selected, 26 otherwise; either way it is made the
			// category's active prop and the flag on KontrolaAnimacija is raised.
			if(logicScript.IsCurrentElementSelected()){
				soundScript.PustiZvuk(0);
			} else {
				soundScript.PustiZvuk(26);
			}

			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
		}

		if(logicScript.IsCurrentElementPremium()){
			
			// With the full game already owned, a premium element gets no action from this branch.
			if(!LevelKontroler.fullGame){
				soundScript.PustiZvuk(28);
				logicScript.SetOnEnd();
				logicScript.GetActiveData();
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
			}
		}

		if(logicScript.IsCurrentElementBuyable()){
			// Equal amounts still buy, e.g. price 50 with 50 coins deducts 50 and selects the
			// element; 49 coins opens the not-enough-coins dialog instead.
			if(logicScript.getCurrentElementPrice() <= CoinsKontroler.brojKoina){

				soundScript.PustiZvuk(27);
				ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
				logicScript.SetCurrentElementBought();
				logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
				logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
				SetSelectButton(SelectButtonType.Selected);
				KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
			}else{
				soundScript.PustiZvuk(28);
				logicScript.SetOnEnd();
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
			}
		}

		if(logicScript.IsCurrentElementLocked()){
			soundScript.PustiZvuk(28);
		}
	}

	/// <summary>
	/// Restores jaje3 only when OnEnable hid it, then writes data back with the same SetOnEnd and
	/// GetActiveData pair used by Exit and the coin button.
	/// </summary>
	void OnDisable(){

		if(jaje3Aktivno){
			jaje3.SetActive(true);
		}

		logicScript.SetOnEnd();
		logicScript.GetActiveData();
	}


	void ClickDown(Transform button){
		animButtonOn = true;
		animatingTransform = button;
	}

	

	void Update () {

		// Escape leaves the screen only while DialogsControl.dialogActive is false, so an open
		// dialog keeps it.
		if(Input.GetKeyUp(KeyCode.Escape) && DialogsControl.dialogActive == false){
			soundScript.PustiZvuk(0);
			Exit();
		}

		// The press phase only records which listed button was hit; a miss or any other object
		// leaves tempTransform as it was.
		if (Input.GetMouseButtonDown(0)){
			
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit)){

				//---------------FOR SHOW BUTTON ANIMATIONS------------
				if(hit.transform == btn0){
					tempTransform = btn0;
				}

				if(hit.transform == btn1){
					tempTransform = btn1;
				}

				if(hit.transform == btn2){
					tempTransform = btn2;
				}

				if(hit.transform == btn3){
					tempTransform = btn3;
				}

				if(hit.transform == btn4){
					tempTransform = btn4;
				}
				if(hit.transform == btn5){
					tempTransform = btn5;
				}
				if(hit.transform == btnLeft){
					tempTransform = btnLeft;
				}
				if(hit.transform == btnRight){
					tempTransform = btnRight;
				}
				if(hit.transform == btnSelect){
					tempTransform = btnSelect;
				}
				if(hit.transform == btnCoins){
					tempTransform = btnCoins;
				}

				if(hit.transform == btnExit){
					tempTransform = btnExit;
				}

			}

		}else if(Input.GetMouseButtonUp (0)){

			if(animButtonOn){

				animatingTransform.GetComponent<Animation>()["Bounce3"].time = 0;
				animatingTransform.GetComponent<Animation>().Play("Bounce3");
				animButtonOn = false;
			}



			// The release phase acts only when the ray hits the transform stored in tempTransform.
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit)){
		//---------------FOR BUTTONS PUSH FUNCTIONALITIES------------
				if(hit.transform == tempTransform){

					// btn0 to btn4 put vrataWc back at zero. btn0 and btn1 always hide the
					// colouring UI, while btn2 to btn5 show it only when the newly shown element
					// is colourable.
					if(hit.transform == btn0){
						vrataWc.localPosition = Vector3.zero;
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(0,NextOrPrev.next);
					}
					if(hit.transform == btn1){
						vrataWc.localPosition = Vector3.zero;
						soundScript.PustiZvuk(0);
						DeactivateColoringButtons();
						ClickOnButton(1,NextOrPrev.next);
					}
					if(hit.transform == btn2){
						vrataWc.localPosition = Vector3.zero;
						soundScript.PustiZvuk(0);
						ClickOnButton(2,NextOrPrev.next);
						if(logicScript.ReturnIsColorableElement()){
							ActivateColoringButtons(2, NextOrPrev.next);
						} else {
							DeactivateColoringButtons();
						}
						
					}
					if(hit.transform == btn3){
						vrataWc.localPosition = Vector3.zero;
						soundScript.PustiZvuk(0);
						ClickOnButton(3,NextOrPrev.next);
						if(logicScript.ReturnIsColorableElement()){
							ActivateColoringButtons(3, NextOrPrev.next);
						} else {
							DeactivateColoringButtons();
						}
						
					}
					if(hit.transform == btn4){
						vrataWc.localPosition = Vector3.zero;
						soundScript.PustiZvuk(0);
						ClickOnButton(4,NextOrPrev.next);
						if(logicScript.ReturnIsColorableElement()){
							ActivateColoringButtons(4, NextOrPrev.next);
						} else {
							DeactivateColoringButtons();
						}
						
					}
					if(hit.transform == btn5){
						// btn5 alone moves vrataWc to x 7.56; every other category button and Exit
						// reset it to zero.
						vrataWc.localPosition = new Vector3(7.56f,0f,0f);
						soundScript.PustiZvuk(0);
						ClickOnButton(5,NextOrPrev.next);
						if(logicScript.ReturnIsColorableElement()){
							ActivateColoringButtons(5, NextOrPrev.next); 
						} else {
							DeactivateColoringButtons();
						}
						
					}
					// Arrows step within activeButtonIndex, but the colouring palette is taken
					// from logicScript's current category index.
					if(hit.transform == btnLeft){
						soundScript.PustiZvuk(0);
						ClickOnButton(activeButtonIndex,NextOrPrev.previous);
						if(logicScript.ReturnIsColorableElement()){
							ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
						} else {
							DeactivateColoringButtons();
						}
					}
					if(hit.transform == btnRight){
						soundScript.PustiZvuk(0);
						ClickOnButton(activeButtonIndex,NextOrPrev.next);
						if(logicScript.ReturnIsColorableElement()){
							ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next); 
						} else {
							DeactivateColoringButtons();
						}
					}
					if(hit.transform == btnSelect){
						ClickedSelectedButton();
					}

					// Data is written back before the coin shop opens, as on exit.
					if(hit.transform == btnCoins){
						soundScript.PustiZvuk(0);
						logicScript.SetOnEnd();
						logicScript.GetActiveData();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
					}

					if(hit.transform == btnExit){
						soundScript.PustiZvuk(0);
						Exit();
						
					}


				}
			}

		}
	}
	/// <summary>
	/// Puts vrataWc and bathroom3d back at the origin, writes data back, then asks
	/// KontrolaProtokaKrozEkrane for the previous room.
	/// </summary>
	void Exit(){
		vrataWc.localPosition = Vector3.zero;
		bathroom3d.localPosition = new Vector3(0f,0f,0f);
		
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
	}

	private enum NextOrPrev{
		next,
		previous	
	}

	/// <summary>
	/// Resets the other categories and highlights the button. Going forward prefers the next unseen
	/// element while that category still has any, otherwise the next element, and going back takes
	/// the previous one. Name, badges and select button are refreshed only after the view step, so
	/// they reflect logicScript's state after the move.
	/// </summary>
	void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev){
		logicScript.ResetOtherElements(buttonIndex);
		ButtonSetActive(buttonIndex);
		
		if(nextOrPrev == NextOrPrev.next){
			
			if(logicScript.getUnseenElements(buttonIndex).Count > 0){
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
	/// buttonIndex must lie within activeButtons; e.g. index 2 leaves only activeButtons[2] on and
	/// sets activeButtonIndex to 2.
	/// </summary>
	void ButtonSetActive(int buttonIndex){

		for (int i = 0; i < activeButtons.Length; i++){
			activeButtons[i].SetActive(false);
		}

		activeButtons[buttonIndex].SetActive(true);
		activeButtonIndex = buttonIndex;
	}
	
	void DeactivateColoringButtons(){
		coloringScript.gameObject.SetActive(false);
		forColoring.SetActive(false);
	}

	/// <summary>
	/// Colours the current element of the current category with colorIndex, so the element must
	/// already be shown.
	/// </summary>
	public void ColorStuff(int colorIndex){
		logicScript.ColorElement(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()),colorIndex);

	}

	/// <summary>
	/// Loads the palette and current colour index of testCategoryIndex's current element into
	/// SliderClickerRotational, then shows both colouring objects.
	/// </summary>
	void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPreviousElement){
		
		int paletteLength = 0;

		paletteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

		Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
		coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex,logicScript.getCurrentElementIndex(testCategoryIndex)));
		coloringScript.gameObject.SetActive(true);
		forColoring.SetActive(true);

	}

	/// <summary>
	/// Re-views the element first, then shows the colouring UI only when the palette holds more
	/// than one colour, e.g. a length of 1 hides it.
	/// </summary>
	void ActivateColoringButtonsForCurrentElement(int testCategoryIndex){
		logicScript.ViewElement(testCategoryIndex,logicScript.getCurrentElementIndex(testCategoryIndex));
		int paletteLength = 0;

		paletteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));

		if(paletteLength > 1){
			Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
			coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex,logicScript.getCurrentElementIndex(testCategoryIndex))); 
			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive(true);
		} else {
			DeactivateColoringButtons();
		}

	}

	/// <summary>
	/// Writes the same name to both TextMesh objects so they always match.
	/// </summary>
	public void SetElementText(string texttt){

		ElementName.text = texttt;
		ElementNameFront.text = texttt;
	}

	/// <summary>
	/// The first matching state wins, in the order selected, locked, select, premium (only without
	/// the full game), buyable. For example, a premium buyable element in the full game shows Buy,
	/// and when no state matches the button is left unchanged.
	/// </summary>
	public void SetAppropriateSelectButton(){

		if(logicScript.IsCurrentElementSelected()){
			SetSelectButton(SelectButtonType.Selected);
		}
		else if(logicScript.IsCurrentElementLocked()){
			SetSelectButton(SelectButtonType.LockedUntil);
		}
		else if(logicScript.IsCurrentElementSelect()){
			SetSelectButton(SelectButtonType.Select);
		}
		else if(logicScript.IsCurrentElementPremium() && !LevelKontroler.fullGame){
			SetSelectButton(SelectButtonType.Premium);
		}
		else if(logicScript.IsCurrentElementBuyable()){
			SetSelectButton(SelectButtonType.Buy);
		}

	}

	/// <summary>
	/// LockedUntil also writes the unlock level, and Buy also writes the price; the other states
	/// set only the look.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType){

		if(selectButtType == SelectButtonType.Selected){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
		}
		else if(selectButtType == SelectButtonType.LockedUntil){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}
		else if(selectButtType == SelectButtonType.Select){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}
		else if(selectButtType == SelectButtonType.Premium){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}
		else if(selectButtType == SelectButtonType.Buy){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
	}

	//TESTING DEBUG FUNCTION
	private void PrintColorArray(Color[] colorsForMenu){
		
		// Joins each colour's ToString with a leading space into one log line; an empty array logs
		// just the prefix.
		string colorString = String.Empty;
		for(int i = 0; i<colorsForMenu.Length; i++){
				colorString = colorString + " " + colorsForMenu[i].ToString();
		}
		Debug.Log("lista boja je : " + colorString);

	}

}
