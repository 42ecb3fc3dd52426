using UnityEngine;

public class PodesibojuZida : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The colour is read once at start, so later changes to bojaZaKupatilo aren't shown.
		GetComponent<SpriteRenderer> ().color = DressBathRoom.bojaZaKupatilo;
	}
}
