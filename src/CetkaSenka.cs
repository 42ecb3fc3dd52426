/*
 * Moves this object along a fixed row of x positions according to an integer state. PromeniStanje,
 * called from PodesiCetke, only records the target index, and Update eases the local position
 * toward it each frame. Start fills an 18-entry position table whose layout depends on which of
 * the three mode flags is set, so a flag must be set before Start runs. Changes between a mode's
 * last two indices place the object directly instead of sliding it.
 */
using UnityEngine;

public class CetkaSenka : MonoBehaviour {
	Vector3[] pozicije;
	public int stanjeCetke=0;
	public bool senkaJe = false;
	public bool rumeniloJe = false;
	public bool ruzJe = false;

	// Use this for initialization
	void Start () {
		// Slots 0 to 2 get distinct x values, slots 3 to 16 share the rightmost x, and slot 17 is
		// furthest left. All slots share y and z, which is why Update compares x alone.
		pozicije = new Vector3 [18];
		pozicije [0] = new Vector3 (-0.068f, 0.01990001f, 0);
		pozicije [1] = new Vector3 (-0.0116f, 0.01990001f, 0);
		pozicije [2] = new Vector3 (0.0425f, 0.01990001f, 0);
		pozicije [3] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [4] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [5] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [6] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [7] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [8] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [9] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [10] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [11] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [12] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [13] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [14] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [15] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [16] = new Vector3 (0.1578f, 0.01990001f, 0);
		pozicije [17] = new Vector3 (-0.208f, 0.01990001f, 0);
		if (senkaJe) {
			
		} else if (rumeniloJe) {
			// In this mode slot 6 takes the far-left x, so states 5 and 6 become the pair that
			// PromeniStanje places directly.
			pozicije [6] = new Vector3 (-0.208f, 0.01990001f, 0);

		} else if (ruzJe) {
			// In this mode slots 0 to 2 shift slightly, and slot 9 takes the far-left x, making 8
			// and 9 the direct-placement pair.
			pozicije [0] = new Vector3 (-0.0661f, 0.01990001f, 0);
			pozicije [1] = new Vector3 (-0.0149f, 0.01990001f, 0);
			pozicije [2] = new Vector3 (0.0362f, 0.01990001f, 0);
			pozicije [9] = new Vector3 (-0.208f, 0.01990001f, 0);
		}
	}

	public void PromeniStanje (int novo) {
		
		if (senkaJe) {
			// The pair is the right-hand slot and the far-left slot, and sliding between them
			// would cross slots 0 to 2, so the position is set at once. For example, stepping
			// left, state 0 slides to 17 (x -0.208), then 17 to 16 jumps to x 0.1578.
			if (stanjeCetke == 17 && novo == 16) { //treba odma da predje na tu stranu
				transform.localPosition = pozicije [16];
				stanjeCetke = novo;
			} else if (stanjeCetke == 16 && novo == 17) { //treba odma da predje na tu stranu
				transform.localPosition = pozicije [17];
				stanjeCetke = novo;
			} else
				stanjeCetke = novo;
		} else if (rumeniloJe) {
			if (stanjeCetke == 6 && novo == 5) { //treba odma da predje na tu stranu
				transform.localPosition = pozicije [5];
				stanjeCetke = novo;
			} else if (stanjeCetke == 5 && novo == 6) { //treba odma da predje na tu stranu
				transform.localPosition = pozicije [6];
				stanjeCetke = novo;
			} else
				stanjeCetke = novo;
		} else if (ruzJe) {
			if (stanjeCetke == 9 && novo == 8) { //treba odma da predje na tu stranu
				transform.localPosition = pozicije [8];
				stanjeCetke = novo;
			} else if (stanjeCetke == 8 && novo == 9) { //treba odma da predje na tu stranu
				transform.localPosition = pozicije [9];
				stanjeCetke = novo;
			} else
				stanjeCetke = novo;
		}
	}

	// Update is called once per frame
	void Update () {
		// Stops once within 0.001 on x. At 0.4 units per second, a slide from 0.0425 to 0.1578
		// takes about 0.29 s. stanjeCetke must stay within 0 to 17, or this index throws.
		if (Mathf.Abs (transform.localPosition.x - pozicije [stanjeCetke].x) > 0.001f) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, pozicije [stanjeCetke], Time.deltaTime * 0.4f);
		}
	}
}
