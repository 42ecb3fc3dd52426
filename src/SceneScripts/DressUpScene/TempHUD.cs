/*
 * Relays HUD button actions to each active SetCharacterScript in the scene, so one press changes
 * eyes, fur, clothes, hair, glasses, cake level, glass or animation on every character at once.
 * Each method searches the scene anew with FindObjectsOfType, so characters added or removed
 * between presses are handled without any registration. The private name getters instead read from
 * only the first character found.
 */
using UnityEngine;

public class TempHUD : MonoBehaviour {

	private int typeOfGlass;
	private int previousType;
	
	private int level;
	private int previousLevel;

	public int anim;

	public void PromeniEyes(){
		// FindObjectsOfType skips inactive objects, so disabled characters keep their look; with
		// no character present the loop simply does nothing.
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeEyes();
		}
	}

	public void PromeniSkin(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeFur();
		}

	}

	/// <summary>
	/// The same number is forwarded unchanged, so every character ends at the same cake level.
	/// </summary>
	public void SetLevel(int number){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.SetCakeLevel(number);
		}
	}
	
	public void PromeniOdecu(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeClothes();
		}
	}
	
	public void PromeniKosu(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeHair();
		}
	}

	public void PromeniGlasses(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeGlasses();
		}
	}
	
	/// <summary>
	/// Each Nazad method forwards to the matching Back method on every character.
	/// </summary>
	public void PromeniOdecuNazad(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeClothesBack();
		}
	}
	
	public void PromeniKosuNazad(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeHairBack();
		}
	}

	public void PromeniGlassesNazad(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.ChangeGlassesBack();
		}
	}

	/// <summary>
	/// The first result stands in for all characters; FindObjectsOfType gives no guaranteed order,
	/// and with no character in the scene indexing element 0 throws.
	/// </summary>
	string ImeOdece(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		return cs [0].VratiImeAktivneOdece ();
	}
	string ImeKose(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		return cs [0].VratiImeAktivneKose ();
	}
	string ImeNaocare(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		return cs [0].VratiImeAktivneNaocare ();
	}

	public void SetGlass(int number){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.SetGlass(number);
		}
	}

	/// <summary>
	/// Every character receives the same animation number, so they play together; StopAnim ends the
	/// animation on all of them.
	/// </summary>
	public void PlayAnim(int pom){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.PlayAnimation (pom);
		}
	}

	public void StopAnim(){
		SetCharacterScript[] cs = FindObjectsOfType(typeof(SetCharacterScript)) as SetCharacterScript[];
		foreach (SetCharacterScript c in cs) {
			c.StopAnimation ();
		}
	}
}
