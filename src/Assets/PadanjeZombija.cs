using UnityEngine;

// Predmet iz bazena PustajZombije (dete obicniHolder): pada, a kad prodje ispod ekrana vraca se u bazen (ugasen).
public class PadanjeZombija : MonoBehaviour {
	public float brzina = 4f;

	void Update ()
	{
		transform.Translate (Vector3.down * brzina * Time.deltaTime);
		if (transform.position.y < Camera.main.ScreenToWorldPoint (new Vector3 (0, 0)).y - 1f) {
			gameObject.SetActive (false);
		}
	}
}
