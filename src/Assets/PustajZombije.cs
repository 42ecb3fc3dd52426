/*
 * Places pooled objects, the inactive children of obicniHolder, into five equal-width lanes across
 * the camera view, using an Invoke loop that reschedules itself. Update advances a timer that
 * wraps every 67 seconds. Each Baci call reads that timer to choose a phase, which sets the spawn
 * interval, single or paired placement and the child-index range to draw from. Baci then spawns
 * and schedules itself again unless glavnaKontrola.KrajIgre is set. Pokreni collects the inactive
 * children in the phase's range, picks among them at random, moves each pick to a lane centre and
 * activates it. The static drugiKrug and treciKrug flags shorten intervals in the later phases.
 */
using UnityEngine;
using System.Collections;

public class PustajZombije : MonoBehaviour {
	/// <summary>
	/// Pool parent whose children are addressed by index, so it needs at least as many children as
	/// the largest max used in Baci (84), or GetChild fails.
	/// </summary>
	public Transform obicniHolder;

	/// <summary>
	/// World x at the left and right screen edges, taken once in Start.
	/// </summary>
	private float sirinaLevo;
	private float sirinaDesno;
	/// <summary>
	/// Width of one of five lanes; lane n's centre is sirinaLevo + razmak/2 + n*razmak.
	/// </summary>
	private float razmak;
	/// <summary>
	/// Delay in seconds before the next Baci call, set per phase.
	/// </summary>
	private float brzinaPadanja;
	/// <summary>
	/// Seconds into the current 67-second cycle, counted only while the game runs unpaused.
	/// </summary>
	public float timer;

	/// <summary>
	/// Child index range [min, max) of obicniHolder that the current phase draws from.
	/// </summary>
	private int max;
	private int min;
	private int[] pomocniNiz;

	/// <summary>
	/// When true, Baci skips spawning but still reschedules itself.
	/// </summary>
	private bool stani;
	/// <summary>
	/// True selects a paired placement (patterns 6 to 15), false a single one (1 to 5).
	/// </summary>
	private bool DvaURedu;
	/// <summary>
	/// Static values outlive a scene reload, which is why Start clears them.
	/// </summary>
	public static bool drugiKrug,treciKrug;
	/// <summary>
	/// jednom limits TreciKrug to one start, and jednomDrugiKrug limits setting drugiKrug to once,
	/// per component lifetime.
	/// </summary>
	private bool jednom=true, jednomDrugiKrug=true;

	void Start () 
	{
		DvaURedu = false;
		drugiKrug = false;
		treciKrug = false;
		// Screen x 0 and Screen.width mapped through the main camera give the visible world x
		// range; e.g. -5 to 5 gives razmak 2 and lane centres -4, -2, 0, 2, 4.
		sirinaLevo = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0)).x;
		sirinaDesno = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0)).x;
		razmak = (sirinaDesno - sirinaLevo) / 5;

		brzinaPadanja = 0.85f;
		max = 15;
		// Starts the loop; each Baci call schedules the next one.
		Invoke ("Baci", brzinaPadanja);
	}

	/// <summary>
	/// Started when Baci first reaches the 50–63 s phase. After 128 s plus 4 s it ends the second
	/// round and begins the third. From a start near absolute 50 s with no pauses, that is about
	/// 182 s, inside the third 67-second cycle.
	/// </summary>
	IEnumerator TreciKrug(){
		yield return new WaitForSeconds (128f);
		// Holds stani true for 4 s, though Baci also reassigns stani on each call.
		stani = true;
		yield return new WaitForSeconds (4f);
		stani = false;

		drugiKrug = false;
		treciKrug = true;
	}

	/// <summary>
	/// Phases: under 8 s paired, 0.8 s, children 0–15; 10–16 s single, 0.65 s, 15–25; 17–26 s
	/// paired, 0.6 s, 25–40; 28–35 s single, 0.65 s, 40–50; 37–47 s paired, 0.5 s (0.4 s in later
	/// rounds), 50–70; 50–63 s paired, 0.45 s (0.4 s), 65–84.
	/// </summary>
	void Baci()
	{
		if (timer < 8f) {
			DvaURedu = true;
			stani = false;
			brzinaPadanja = 0.8f;
			min = 0;
			max = 15;
		} else if (timer > 10f && timer < 16f) {
			DvaURedu = false;
			stani = false;
			brzinaPadanja = 0.65f;
			min = 15;
			max = 25;
		}
		else if (timer > 17f && timer < 26f) {
			DvaURedu = true;
			stani = false;
			brzinaPadanja = 0.6f;
			min = 25;
			max = 40;
		}

		else if(timer > 28f && timer < 35f){
			DvaURedu = false;
			stani = false;
			brzinaPadanja = 0.65f;
			min = 40;
			max = 50;
		
		}

			else if (timer > 37f && timer < 47f) {
			DvaURedu = true;
			stani = false;
				if (drugiKrug || treciKrug) {
					brzinaPadanja = 0.4f;
				} else {
					brzinaPadanja = 0.5f;
				}
			min = 50;
			max = 70;
		} 

			else if (timer > 50f && timer < 63f) {
			DvaURedu = true;
			stani = false;
				if (drugiKrug || treciKrug) {
					brzinaPadanja = 0.4f;
				} else {
					brzinaPadanja = 0.45f;
				}
			min = 65;
			max = 84;
				// Only the first entry into this phase starts the coroutine.
				if (jednom == true) {
					jednom = false;
					StartCoroutine ("TreciKrug");
				}
			} 
			else {
			stani = true;
		}

		if (!stani) {
			if (DvaURedu == true) {
				// Integer Random.Range excludes the upper bound, so i is 0 to 199 and each of the
				// ten pair patterns gets 20 values, a 10% chance; e.g. i = 185 gives pattern 15.
				int i = Random.Range (0, 200);
				if (i < 20) {
					Pokreni (6);
				} else if (i >= 20 && i < 40) {
					Pokreni (7);
				} else if (i >= 40 && i < 60) {
					Pokreni (8);
				} else if (i >= 60 && i < 80) {
					Pokreni (9);
				} else if (i >= 80 && i < 100) {
					Pokreni (10);
				} else if (i >= 100 && i < 120) {
					Pokreni (11);
				} else if (i >= 120 && i < 140) {
					Pokreni (12);
				} else if (i >= 140 && i < 160) {
					Pokreni (13);
				} else if (i >= 160 && i < 180) {
					Pokreni (14);
				} else if (i >= 180 && i <= 200) {
					Pokreni (15);
				}
			} else {
				// Single placements use the same scheme: i is 0 to 99 and each of the five lanes
				// has a 20% chance.
				int i = Random.Range (0, 100);
				if (i < 20) {
					Pokreni (1);
				} else if (i >= 20 && i < 40) {
					Pokreni (2);
				} else if (i >= 40 && i < 60) {
					Pokreni (3);

				} else if (i >= 60 && i < 80) {
					Pokreni (4);
				} else if (i >= 80 && i <= 100) {
					Pokreni (5);
				}
			}
		}

		// On game over the pending call is cancelled and no new one is scheduled, so the loop
		// stops until NastaviSaPustanjem is called.
		if (glavnaKontrola.KrajIgre == true)
		{
            CancelInvoke ("Baci");
		}
		else{
		Invoke ("Baci", brzinaPadanja);
		}
	}

	/// <summary>
	/// Restarts the Baci loop after it has stopped. Calling it while a call is still pending adds a
	/// second, independent chain.
	/// </summary>
	public void NastaviSaPustanjem(){
		Invoke ("Baci", brzinaPadanja);
	}

	/// <summary>
	/// arg 1 to 5 places one object in lane arg−1. 6 to 15 place two in fixed lane pairs: 6 → 0,1;
	/// 7 → 1,2; 8 → 2,3; 9 → 3,4; 10 → 0,4; 11 → 1,3; 12 → 0,3; 13 → 1,4; 14 → 2,4; 15 → 0,2.
	/// </summary>
	void Pokreni(int arg)
	{
		// Counts inactive children in [min, max); if all are active, nothing is placed.
		int brojac = 0;
		for (int i = min; i < max; i++) {
			if (obicniHolder.GetChild (i).gameObject.activeInHierarchy == false) {
				brojac++;
			}
		}
		if (brojac == 0) {
			return;
		}
		// Indices min to min+brojac−1 hold the inactive child indices and 0 to min−1 stay unused.
		// E.g. min 15, max 25 with children 17 and 20 inactive gives length 17, with [15]=17 and
		// [16]=20.
		pomocniNiz = new int[min + brojac];
		int j = min;
		for (int i = min; i < max; i++) {
			if (obicniHolder.GetChild (i).gameObject.activeInHierarchy == false) {
				pomocniNiz [j] = i;
				j++;
			}
		}
		// Random.Range(min, Length) therefore picks uniformly among the inactive children only.
		if (arg == 1) {
			int k = Random.Range (min, pomocniNiz.Length);//zato min da ne bi spornio u 2. redu opet i vise puta (zbog 1. reda nad kojim je 2. red tad)
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				// Centre of lane arg−1; y and z come from the holder, so objects start at its
				// height.
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
		}else if (arg == 2) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
		}else if (arg == 3) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
		}else if (arg == 4) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
		}else if (arg == 5) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
		}
		else if (arg == 6) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			// l is drawn independently of k. If it hits the same child, that child is already
			// active, the check fails and only one object is placed.
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 7) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 8) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 9) {
			int k = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 10) {
			int k =Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);//0 i 4 zadnja dva
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 11) {
			int k =Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 12) {
			int k =Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 13) {
			int k =Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 14) {
			int k =Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
		else if (arg == 15) {
			int k =Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [k]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [k]).position = new Vector3 (sirinaLevo + razmak / 2 + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [k]).gameObject.SetActive (true);
			}
			int l = Random.Range (min, pomocniNiz.Length);
			if (obicniHolder.GetChild (pomocniNiz [l]).gameObject.activeInHierarchy == false) {
				obicniHolder.GetChild (pomocniNiz [l]).position = new Vector3 (sirinaLevo + razmak / 2 + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild (pomocniNiz [l]).gameObject.SetActive (true);
			}
		}
	}


	/// <summary>
	/// timer runs only when the game is neither over nor paused.
	/// </summary>
	void Update () 
	{
		if (glavnaKontrola.KrajIgre == false && glavnaKontrola.upaljenaPauza == false) {
			timer += Time.deltaTime;
			// Past 67 s the cycle restarts at 0. The first wrap sets drugiKrug, so from the second
			// cycle on the phases from 37 s use 0.4 s intervals.
			if (timer > 67f) {
				
				if (jednomDrugiKrug == true) {
					jednomDrugiKrug = false;
					drugiKrug = true;
				}
				timer = 0;
			}
		}
	}
}
