/*
 * Keeps the player's coin balance in a static field, saved under the PlayerPrefs key "brojKoina",
 * and shows it on every assigned TextMesh. Methods that add or spend coins change only the stored
 * balance. Update then moves the displayed number toward that balance in steps, so each change
 * animates on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsKontroler : MonoBehaviour {

	/// <summary>
	/// Static, so every instance and caller shares one balance. Start replaces this initial value
	/// with the one from PlayerPrefs.
	/// </summary>
	public static int brojKoina = 1000;

	int trenutnoPrikazanBroj;

	public TextMesh[] brojCoinaTextovi;
	float vremePromene;

	bool pauza;

	void Start ()
	{
		
		brojKoina = PlayerPrefs.GetInt ("brojKoina", 1);
		trenutnoPrikazanBroj = brojKoina;
		
		for (int i = 0; i < brojCoinaTextovi.Length; i++) {
			brojCoinaTextovi [i].text = trenutnoPrikazanBroj.ToString ();
		}

		pauza = true;
	}

	public void PovecajBrojKoina(int broj)
	{
		Debug.Log ("Povecavam broj koina");
		brojKoina += broj;

		PlayerPrefs.SetInt ("brojKoina", brojKoina);
		PlayerPrefs.Save();

	}

	public void OsveziBrojKoina()
	{
		brojKoina = PlayerPrefs.GetInt ("brojKoina", 1000);
	}

	public void SmanjiBrojKoina(int broj)
	{
		brojKoina -= broj;

		PlayerPrefs.SetInt ("brojKoina", brojKoina);
	}

	/// <summary>
	/// Spends coins only when the balance covers the cost. With 300 coins, a cost of 300 passes and
	/// leaves 0, while a cost of 301 returns false and changes nothing.
	/// </summary>
	public bool ProveriDaLiImaDovoljnoKoina(int broj)
	{
		if (broj <= brojKoina)
		{
			brojKoina -= broj;
		
			PlayerPrefs.SetInt ("brojKoina", brojKoina);
			return true;
		}
		else
			return false;
	}

	void Update ()
	{

		if (Input.GetKeyUp (KeyCode.N)) {
			brojKoina += 100;
			PlayerPrefs.SetInt ("brojKoina", brojKoina);
		}

		// Takes at most one step per frame, and only once more than 0.01 s has passed since the
		// last step.
		if (trenutnoPrikazanBroj < brojKoina && Time.time - vremePromene > 0.01f) {
			vremePromene = Time.time;

			// Step size shrinks as the gap closes: a gap of 800 moves 200 per step, 150 moves 50,
			// 20 moves 5, and the last 10 move by one.
			if( brojKoina - trenutnoPrikazanBroj > 500)
				trenutnoPrikazanBroj += 200;
			else if( brojKoina - trenutnoPrikazanBroj > 100)
				trenutnoPrikazanBroj += 50;
			else if( brojKoina - trenutnoPrikazanBroj > 10)
				trenutnoPrikazanBroj += 5;
			else
				trenutnoPrikazanBroj++;

			for (int i = 0; i < brojCoinaTextovi.Length; i++) {
				brojCoinaTextovi [i].text = trenutnoPrikazanBroj.ToString ();
			}

		} else if (trenutnoPrikazanBroj > brojKoina && Time.time - vremePromene > 0.01f) {

			vremePromene = Time.time;

			if( trenutnoPrikazanBroj - brojKoina > 500)
				trenutnoPrikazanBroj -= 200;
			else if( trenutnoPrikazanBroj - brojKoina > 100)
				trenutnoPrikazanBroj -= 50;
			else if( trenutnoPrikazanBroj - brojKoina > 10)
				trenutnoPrikazanBroj -= 5;
			else
				trenutnoPrikazanBroj--;


			trenutnoPrikazanBroj--;

			for (int i = 0; i < brojCoinaTextovi.Length; i++) {
				brojCoinaTextovi [i].text = trenutnoPrikazanBroj.ToString ();
			}

		}

	}

	void OnApplicationPause(bool paused) {

		// pauza is set only at the end of Start, so a resume before Start has run leaves the
		// balance alone. Otherwise the display jumps straight to the stored value without
		// animating.
		if ( pauza && !paused) {
			brojKoina = PlayerPrefs.GetInt ("brojKoina", 10000);
			trenutnoPrikazanBroj = brojKoina;

			for (int i = 0; i < brojCoinaTextovi.Length; i++) {
				brojCoinaTextovi [i].text = trenutnoPrikazanBroj.ToString ();
			}
		}
	}
}
