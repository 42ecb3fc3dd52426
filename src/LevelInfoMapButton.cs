/*
 * Switches a map level button between four looks by toggling and tinting objects at fixed child
 * indexes. Child 2 holds two TextMesh labels at its children 0 and 1. Child 0 holds a
 * SpriteRenderer at its child 0 and two marker objects at its children 1 and 4. The prefab must
 * keep this order.
 */
using UnityEngine;


public class LevelInfoMapButton : MonoBehaviour {

	/// <summary>
	/// Half-alpha white tint for the sprite, used only by SetInactiveButton.
	/// </summary>
	Color providna = new Color (1, 1, 1, 0.5f);
	Color obicna = new Color (1, 1, 1, 1);

	Color providnaText = new Color (0.0f, 0.0f, 0.0f, 0.5f);
	Color obicnaText = new Color (0, 0, 0, 1);

	public void SetActiveButton()
	{
		// Label 1 is shown and label 0 hidden. Label 0 is still reset to opaque so that it has the
		// right color if a later state shows it.
		transform.GetChild (2).GetChild (0).gameObject.SetActive (false);
		transform.GetChild (2).GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).GetChild (0).GetComponent<TextMesh> ().color = obicnaText;
		transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ().color = obicna;
		transform.GetChild (0).GetChild (1).gameObject.SetActive (true);
		transform.GetChild (0).GetChild (4).gameObject.SetActive (false);
	}
	public void SetInactiveButton()
	{
		// The only state that dims both the label and the sprite to half alpha. Both markers are
		// hidden.
		transform.GetChild (2).GetChild (0).gameObject.SetActive (true);
		transform.GetChild (2).GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).GetChild (0).GetComponent<TextMesh> ().color = providnaText;
		transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ().color = providna;
		transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
		transform.GetChild (0).GetChild (4).gameObject.SetActive (false);
	}
	public void SetCurrentButton()
	{
		// Same as SetActiveButton, except that marker 4 is shown instead of marker 1.
		transform.GetChild (2).GetChild (0).gameObject.SetActive (false);
		transform.GetChild (2).GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).GetChild (0).GetComponent<TextMesh> ().color = obicnaText;
		transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ().color = obicna;
		transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
		transform.GetChild (0).GetChild (4).gameObject.SetActive (true);
	}
	public void SetClickedInactiveButton()
	{
		// Shows label 0 at full opacity with no markers, which sets it apart from
		// SetInactiveButton's dimmed look.
		transform.GetChild (2).GetChild (0).gameObject.SetActive (true);
		transform.GetChild (2).GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).GetChild (0).GetComponent<TextMesh> ().color = obicnaText;
		transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ().color = obicna;
		transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
		transform.GetChild (0).GetChild (4).gameObject.SetActive (false);
	}

	public void SetLevelText(string s)
	{
		// Both labels receive the same text, so switching states never shows a stale number.
		transform.GetChild (2).GetChild (0).GetComponent<TextMesh> ().text = s;
		transform.GetChild (2).GetChild (1).GetComponent<TextMesh> ().text = s;
	}
}
